/*
 * Fetches a lookup filtered by one area ID. The static getter wraps the ID in a SingleCriteria and
 * passes it to the data portal, and the ObjectFactory attribute sends the fetch to the named
 * factory object.
 */
using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=ProgramaAcademicoAreaFormacionLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ProgramaAcademicoAreaFormacionLookup : SyLookupBase<ProgramaAcademicoAreaFormacionLookup>
    {

        public static ProgramaAcademicoAreaFormacionLookup GetProgramaAcademicoAreaFormacionLookup(int areaFormacionId)
        {
            return DataPortal.Fetch<ProgramaAcademicoAreaFormacionLookup>(new SingleCriteria<ProgramaAcademicoAreaFormacionLookup, int>(areaFormacionId));
        }

        #region constructores

        /// <summary>
        /// Private, so the static getter through the data portal is the only way to obtain an
        /// instance.
        /// </summary>
        private ProgramaAcademicoAreaFormacionLookup()
        {
        }

        #endregion
    }
}
