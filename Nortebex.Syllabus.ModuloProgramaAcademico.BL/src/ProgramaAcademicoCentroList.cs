/*
 * Read-only list of one program's centres, fetched as a root object by the parent program's id.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    [Serializable]
    [Csla.Server.ObjectFactory("Object=ProgramaAcademicoCentroList;Assembly=Nortebex.Syllabus.ModuloProgramaAcademico.BL")]
    public class ProgramaAcademicoCentroList : SyReadOnlyRootListBase<ProgramaAcademicoCentroList, ProgramaAcademicoCentroInfo>
    {
        /// <summary>
        /// padreId is the owning program's id; ProgramaAcademicoInfo.Centro calls this lazily on
        /// first read.
        /// </summary>
        public static ProgramaAcademicoCentroList GetProgramaAcademicoCentrosList(int padreId)
        {
            return DataPortal.Fetch<ProgramaAcademicoCentroList>(new 
                SingleCriteria<ProgramaAcademicoCentroList, int>(padreId));
        }

        private ProgramaAcademicoCentroList()
        { /* require use of factory methods */ }
    }
}
