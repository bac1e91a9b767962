using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// ModalidadEstudioList (dynamic root list read only).<br/>
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=ModalidadEstudioList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ModalidadEstudioList : SyReadOnlyRootListBase<ModalidadEstudioList, ModalidadEstudioInfo>
    {
        /// <summary>
        /// Obtiene la lista de modalidades de estudio
        /// </summary>
        /// <returns>Lista de ModalidadEstudio</returns>
        public static ModalidadEstudioList Get()
        {
            // No criteria is passed, so this fetch returns every study modality.
            return DataPortal.Fetch<ModalidadEstudioList>();
        }

        private ModalidadEstudioList()
        { /* Require use of factory methods */ }
    }
}
