using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    /// <summary>
    /// Condiciones de una forma de selección.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=GrupoFormaSeleccionCondicionList;Assembly=Nortebex.Syllabus.ModuloSistemaEstudios.BL")]
    public class GrupoFormaSeleccionCondicionList : SyReadOnlyRootListBase<GrupoFormaSeleccionCondicionList, GrupoFormaSeleccionCondicionInfo>
    {
        /// <summary>
        /// Recupera las condiciones de la forma de selección indicada.
        /// </summary>
        /// <param name="formaSeleccionId">Id de la forma de selección</param>
        public static GrupoFormaSeleccionCondicionList GetGrupoFormaSeleccionCondicionList(int formaSeleccionId)
        {
            return DataPortal.Fetch<GrupoFormaSeleccionCondicionList>(new SingleCriteria<GrupoFormaSeleccionCondicionList, int>(formaSeleccionId));
        }

        private GrupoFormaSeleccionCondicionList()
        { /* require use of factory methods */ }
    }
}
