/*
 * Maps the requirements attached to an academic program onto a stored-procedure package with
 * insert, update, delete and one read. The loader turns each row into an editable requirement.
 * CommonSaveParameters sends the requirement id and its obligatory flag for both insert and
 * update.
 */
using Csla.Data;
using System;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ModuloProgramaAcademico.BL;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.DalAdo
{
    public class ProgramaAcademicoRequisitoDao : GenericDaoBase
    {
        #region Constructor

        public ProgramaAcademicoRequisitoDao(IDatabase db) : base(db)
        {
            SetParameterPrefix("par_");
            SetAddProcedureName("PKG_SGA_REQUI_PROGRA_ACADEMICO.PRC_INS_PROGRAMA_ACA_REQ");
            SetUpdateProcedureName("PKG_SGA_REQUI_PROGRA_ACADEMICO.PRC_ACT_PROGRAMA_ACA_REQ");
            SetDeleteProcedureName("PKG_SGA_REQUI_PROGRA_ACADEMICO.PRC_ELI_PROGRAMA_ACA_REQ");
            RegisterQuery<ProgramaAcademicoRequisito>("PKG_SGA_REQUI_PROGRA_ACADEMICO.PRC_OBT_PROGRAMA_ACA_REQ");

        }
        #endregion Constructor

        #region Metodos

        #region Privados
        private void LoadFields(SafeDataReader sdr, ProgramaAcademicoRequisito item)
        {
            item.ProgramaAcademicoId = Convert.ToInt32(sdr.GetValue("pra_id"));
            item.RequisitoId = Convert.ToInt32(sdr.GetValue("srq_id"));
            // Stored as "S"/"N": only "S" reads as true, and the save below writes "S" for true
            // and "N" for false, so a round trip keeps the flag.
            item.Obligatorio = (sdr.GetString("par_obligatorio") == "S");
            item.RequisitoNombre = sdr.GetString("req_nombre");
            item.VersionRegistro = Convert.ToInt32(sdr.GetValue("par_version_registro"));
            item.Requisito_Guid = Nortebex.Syllabus.Framework.Common.Util.UtilConvert.StringToGuid(sdr.GetString("req_guid"));
        }

        private void CommonSaveParameters(ProgramaAcademicoRequisito obj, IDbCommand comando)
        {
            // The program id loaded from pra_id is not bound here; only the requirement id and the
            // flag are sent.
            _db.AddParameterWithValue(comando, "en_req_id", obj.RequisitoId);
            _db.AddParameterWithValue(comando, "ec_par_obligatorio", obj.Obligatorio ? "S" : "N");
        }

        #endregion

        #endregion Metodos
    }
}
