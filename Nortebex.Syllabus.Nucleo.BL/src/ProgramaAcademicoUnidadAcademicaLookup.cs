/*
 * Fetches a lookup filtered by one academic-unit ID. Get wraps the ID in a SingleCriteria for the
 * data portal, and the ObjectFactory attribute sends the fetch to the named factory object.
 */
using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{

    [Serializable]
    [ObjectFactory("Object=ProgramaAcademicoUnidadAcademicaLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ProgramaAcademicoUnidadAcademicaLookup : SyLookupBase<ProgramaAcademicoUnidadAcademicaLookup>
    {
        public static ProgramaAcademicoUnidadAcademicaLookup Get(int unidadAcademicaId)
        {
            return DataPortal.Fetch<ProgramaAcademicoUnidadAcademicaLookup>(new SingleCriteria<ProgramaAcademicoUnidadAcademicaLookup, int>(unidadAcademicaId));
        }

        #region constructores

        /// <summary>
        /// Private, so Get through the data portal is the only way to obtain an instance.
        /// </summary>
        private ProgramaAcademicoUnidadAcademicaLookup()
        {
        }

        #endregion
    }
}
