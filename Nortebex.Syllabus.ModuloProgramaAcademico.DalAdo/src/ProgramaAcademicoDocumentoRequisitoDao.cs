/*
 * Reads the documents an academic program requires, through one stored procedure filtered by
 * program, entity and service. AddCriteriaParameters binds the three criteria values, and
 * LoadFields copies each result row onto a read-only item.
 */
using Csla.Data;
using System;
using System.Data;
using Nortebex.Syllabus.Framework.Common;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ModuloProgramaAcademico.BL;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.DalAdo
{
    public class ProgramaAcademicoDocumentoRequisitoDao : GenericDaoBase
    {
        public ProgramaAcademicoDocumentoRequisitoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("req_");
            RegisterQuery<ProgramaAcademicoDocumentoRequisitoCriteria>("PKG_SGA_ESTUDIO_REQUISITO.PRC_OBT_ESTUDIO_REQ_DOCUMENTOS");
        }

        private void LoadFields(SafeDataReader sdr, ProgramaAcademicoDocumentoRequisitoInfo item)
        {
            // The requirement id comes from the srq_id column, not from a req_ column.
            item.RequisitoServicioId = Convert.ToInt32(sdr.GetValue("srq_id"));
            item.Codigo = sdr.GetString("req_codigo");
            item.Nombre = sdr.GetString("req_nombre");
            item.ProgramaAcademicoId = Convert.ToInt32(sdr.GetValue("pra_id"));
            // Only the exact text "S" counts as obligatory; "N", a lowercase "s" or any other
            // value gives false.
            item.Obligatorio = (sdr.GetString("par_obligatorio") == "S" ? true : false);
            item.TipoEntregaId = Convert.ToInt32(sdr.GetValue("req_tipo_entrega"));
        }

        private void AddCriteriaParameters(ProgramaAcademicoDocumentoRequisitoCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_pra_id", criteria.ProgramaAcademicoId);
            _db.AddParameterWithValue(comando, "en_ent_id", criteria.EnteId);
            _db.AddParameterWithValue(comando, "ec_servicio", criteria.Servicio);
        }
    }
}
