using System;
using Csla;
using Csla.Data;
using Csla.Serialization;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// ProgramaAcademicoInternoList (dynamic root list read only).<br/>
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=ProgramaAcademicoInternoList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ProgramaAcademicoInternoList : SyReadOnlyRootListBase<ProgramaAcademicoInternoList, ProgramaAcademicoInternoInfo>
    {
        #region Factory Methods

        /// <summary>
        /// Gets a ProgramaAcademicoInternoList collection.
        /// </summary>
        public static ProgramaAcademicoInternoList GetProgramaAcademicoInternoList(int enteId)
        {
            // The ente id travels inside a criteria object, and the object factory named on this
            // class picks that type to choose its fetch.
            return DataPortal.Fetch<ProgramaAcademicoInternoList>(new ProgramaAcademicoInternoCriteria() {EnteId = enteId });
        }

        /// <summary>
        /// With the constructor private, instances come only from the factory method or the data
        /// portal.
        /// </summary>
        private ProgramaAcademicoInternoList()
        { /* Require use of factory methods */ }
        #endregion
    }
}
