/*
 * One row of a program's centre list, a read-only child whose values are filled from a
 * SafeDataReader at fetch time through DataPortal.FetchChild.
 */
using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    [Serializable]
    [Csla.Server.ObjectFactory("Object=ProgramaAcademicoCentroInfo;Assembly=Nortebex.Syllabus.ModuloProgramaAcademico.BL")]
    public class ProgramaAcademicoCentroInfo : 
        SyReadOnlyChildBase<ProgramaAcademicoCentroInfo>
    {
        #region Propiedades

        #region Centro

        /// <summary>
        /// The setters are internal, so only code in this assembly can assign these values after
        /// the child is built.
        /// </summary>
        public int CentroId { get; internal set; }
        public string CentroNombre { get; internal set; }
        public Guid CentroGuid { get; internal set; }
        public Guid CentroEjecucionGuid { get; internal set; }

        #endregion

        #region Objeto Main

        public int VersionRegistro { get; internal set; }

        #endregion

        #endregion

        /// <summary>
        /// Internal, so only this assembly can build these children; the reader passed in goes
        /// unchanged to FetchChild.
        /// </summary>
        internal static ProgramaAcademicoCentroInfo GetProgramaAcademicoCentroInfo(SafeDataReader childData)
        {
            return DataPortal.FetchChild<ProgramaAcademicoCentroInfo>(childData);
        }

        #region factory methods

        private ProgramaAcademicoCentroInfo()
        { /* require use of factory methods */ }

        #endregion
    }
}
