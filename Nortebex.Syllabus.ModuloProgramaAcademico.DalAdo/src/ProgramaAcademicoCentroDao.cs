/*
 * Maps the records joining an academic program to a centre onto stored procedures in one package.
 * The constructor names the insert, update and delete procedures, and ties one read procedure to
 * both the single editable link type and the list criteria type. The private overloads are told
 * apart only by their parameter types. They bind procedure parameters and copy result columns onto
 * the editable link or onto its read-only info object.
 */
using Csla;
using Csla.Data;
using System;
using System.Data;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ModuloProgramaAcademico.BL;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.DalAdo
{
    public class ProgramaAcademicoCentroDao : GenericDaoBase
    {

        #region Constructor
        public ProgramaAcademicoCentroDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("cee_");
            SetAddProcedureName("PKG_SGA_CENTRO_STU_EJECUCION.PRC_INS_CENTRO_STU_EJECUCION");
            SetUpdateProcedureName("PKG_SGA_CENTRO_STU_EJECUCION.PRC_ACT_CENTRO_STU_EJECUCION");
            SetDeleteProcedureName("PKG_SGA_CENTRO_STU_EJECUCION.PRC_ELI_CENTRO_STU_EJECUCION");
            RegisterQuery<ProgramaAcademicoCentro>("PKG_SGA_CENTRO_STU_EJECUCION.PRC_OBT_ESTUDIO_CENTROS");
            // Uses the same procedure as the line above; for the list, the criteria supplies its
            // int value as en_padre_id (see AddCriteriaParameters).
            RegisterQuery<SingleCriteria<ProgramaAcademicoCentroList, int>>("PKG_SGA_CENTRO_STU_EJECUCION.PRC_OBT_ESTUDIO_CENTROS");
        }
        #endregion

        #region Metodos
        #region Privados
        private void LoadFields(SafeDataReader sdr, ProgramaAcademicoCentro obj)
        {
            // Id columns are read as boxed values and passed through Convert.ToInt32, so any
            // numeric type the provider returns converts to int.
            obj.ProgramaAcademicoId = Convert.ToInt32(sdr.GetValue("pra_id"));
            obj.CentroId = Convert.ToInt32(sdr.GetValue("cen_id"));
            obj.CentroNombre = sdr.GetString("cen_nombre");
            obj.CentroGuid = UtilConvert.StringToGuid(sdr.GetString("centro_guid"));
            obj.CentroEjecucionGuid = UtilConvert.StringToGuid(sdr.GetString("cee_guid"));
            obj.VersionRegistro = Convert.ToInt32(sdr.GetValue("cee_version_registro"));
        }

        private void CommonSaveParameters(ProgramaAcademicoCentro obj, IDbCommand comando)
        {
            // Only the centre id is bound for insert and update; the program id and row version
            // that the loader fills are not sent from this method.
            _db.AddParameterWithValue(comando, "en_cen_id", obj.CentroId);
        }

        private void AddCriteriaParameters(SingleCriteria<ProgramaAcademicoCentroList, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_padre_id", criteria.Value);
        }

        /// <summary>
        /// Reads the same columns as the editable loader except pra_id, so the info object gets no
        /// program id.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, ProgramaAcademicoCentroInfo obj)
        {
            obj.CentroId= Convert.ToInt32(sdr.GetValue("cen_id"));
            obj.CentroNombre= sdr.GetString("cen_nombre");
            obj.CentroGuid = UtilConvert.StringToGuid(sdr.GetString("centro_guid"));
            obj.CentroEjecucionGuid = UtilConvert.StringToGuid(sdr.GetString("cee_guid"));
            obj.VersionRegistro = Convert.ToInt32(sdr.GetValue("cee_version_registro"));
        }
        #endregion
        #endregion
    }
}
