using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloComponenteEducativo.BL
{
    /// <summary>
    /// Lista de los componentes integrantes de un componente integrador, una fila por cada
    /// modalidad en que se oferta el integrante.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ComponenteIntegradorIntegranteEstructuraList;Assembly=Nortebex.Syllabus.ModuloComponenteEducativo.BL")]
    public class ComponenteIntegradorIntegranteEstructuraList : SyReadOnlyRootListBase<ComponenteIntegradorIntegranteEstructuraList, ComponenteIntegradorIntegranteEstructuraInfo>
    {
        /// <summary>
        /// Recupera los integrantes del componente integrador indicado.
        /// </summary>
        /// <param name="componenteIntegradorId">Id del componente integrador</param>
        public static ComponenteIntegradorIntegranteEstructuraList Get(int componenteIntegradorId)
        {
            return DataPortal.Fetch<ComponenteIntegradorIntegranteEstructuraList>(
                new SingleCriteria<ComponenteIntegradorIntegranteEstructuraList, int>(componenteIntegradorId));
        }

        private ComponenteIntegradorIntegranteEstructuraList()
        { /* require use of factory methods */ }
    }
}
