/*
 * Catalog lookup of program states, fetched through LookupCriteria with a fixed catalog code and a
 * false flag.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    [Serializable]
    [Csla.Server.ObjectFactory("Object=ProgramaAcademicoEstadoLookup;Assembly=Nortebex.Syllabus.ModuloProgramaAcademico.BL")]
    public class ProgramaAcademicoEstadoLookup : SyCatalogoLookupBase<ProgramaAcademicoEstadoLookup>
    {
        /// <summary>
        /// Static, so shared by every caller and thread in the process; each
        /// GetProgramaAcademicoEstadoLookup call replaces it with a fresh fetch, and
        /// InvalidateCache sets it back to null.
        /// </summary>
        private static ProgramaAcademicoEstadoLookup _list;

        public static ProgramaAcademicoEstadoLookup GetProgramaAcademicoEstadoLookup()
        {
            _list = DataPortal.Fetch<ProgramaAcademicoEstadoLookup>(new LookupCriteria<ProgramaAcademicoEstadoLookup>("ESTADOSPROGACAD", false));
            return _list;
        }

        public static void InvalidateCache()
        {
            _list = null;
        }

        private ProgramaAcademicoEstadoLookup()
        { /* require use of factory methods */ }
    }
}
