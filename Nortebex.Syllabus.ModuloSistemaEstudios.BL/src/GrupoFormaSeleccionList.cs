using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    /// <summary>
    /// Formas de selección de un grupo del sistema de estudios.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=GrupoFormaSeleccionList;Assembly=Nortebex.Syllabus.ModuloSistemaEstudios.BL")]
    public class GrupoFormaSeleccionList : SyReadOnlyRootListBase<GrupoFormaSeleccionList, GrupoFormaSeleccionInfo>
    {
        /// <summary>
        /// Recupera las formas de selección del grupo indicado.
        /// </summary>
        /// <param name="grupoId">Id del grupo del sistema de estudios</param>
        public static GrupoFormaSeleccionList GetGrupoFormasSeleccionList(int grupoId)
        {
            return DataPortal.Fetch<GrupoFormaSeleccionList>(new SingleCriteria<GrupoFormaSeleccionList, int>(grupoId));
        }

        private GrupoFormaSeleccionList()
        { /* require use of factory methods */ }
    }
}
