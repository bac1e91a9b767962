/*
 * Maps requirements to and from the PKG_SGA_REQUISITO procedures. The constructor sets the insert,
 * update and delete procedures and registers four fetches: one for a single Requisito, one search
 * by RequisitoCriteria, and two that share PRC_LIST_REQUISITOS. Each criteria type has its own
 * AddCriteriaParameters overload. CommonSaveParameters binds an editable Requisito, and LoadFields
 * fills either the editable requirement or its read-only summary.
 */
using System;
using System.Data;
using System.Data.Common;

using Csla;
using Csla.Data;

using Nortebex.Syllabus.Framework.Common;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ConfiguracionProceso.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.DalAdo
{
    public class RequisitoDao: GenericDaoBase
    {
        public RequisitoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("req_");

            SetAddProcedureName("PKG_SGA_REQUISITO.PRC_INS_REQUISITO");
            SetUpdateProcedureName("PKG_SGA_REQUISITO.PRC_ACT_REQUISITO");
            SetDeleteProcedureName("PKG_SGA_REQUISITO.PRC_ELI_REQUISITO");

            RegisterQuery<Requisito>("PKG_SGA_REQUISITO.PRC_OBT_REQUISITO");
            // GestorRequisitoCriteria and the string SingleCriteria below both call
            // PRC_LIST_REQUISITOS, and both overloads bind only ec_ser_codigo, so either type with
            // the same code produces the same call.
            RegisterQuery<GestorRequisitoCriteria>("PKG_SGA_REQUISITO.PRC_LIST_REQUISITOS");
            RegisterQuery<RequisitoCriteria>("PKG_SGA_REQUISITO.PRC_OBT_REQUISITOS");
            RegisterQuery<SingleCriteria<RequisitoList, string>>("PKG_SGA_REQUISITO.PRC_LIST_REQUISITOS");
        }

        private void LoadFields(SafeDataReader sdr, Requisito obj)
        {
            obj.Codigo = sdr.GetString("req_codigo");
            obj.Nombre = sdr.GetString("req_nombre");
            obj.TipoValidacion = Convert.ToInt32(sdr.GetValue("req_tipo_validacion"));
            obj.ProcesoValidacionId = Convert.ToInt32(sdr.GetValue("pva_id"));
            // VersionRegistro is loaded here but is not among the values CommonSaveParameters
            // sends.
            obj.VersionRegistro = Convert.ToInt32(sdr.GetValue("req_version_registro"));
            obj.TipoEntregaId = Convert.ToInt32(sdr.GetValue("req_tipo_entrega"));
        }

        private void CommonSaveParameters(Requisito obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_req_codigo", obj.Codigo);
            _db.AddParameterWithValue(comando, "ec_req_nombre", obj.Nombre);
            _db.AddParameterWithValue(comando, "en_req_tipo_validacion", obj.TipoValidacion);
            _db.AddParameterWithValue(comando, "en_req_tipo_entrega", obj.TipoEntregaId);
            // A process id of zero or below is not sent as an id; null is bound instead. For
            // example, ProcesoValidacionId 0 gives en_pva_id null, while 5 gives 5.
            if (obj.ProcesoValidacionId > 0)
            {
                _db.AddParameterWithValue(comando, "en_pva_id", obj.ProcesoValidacionId);
            }
            else
            {
                _db.AddParameterWithValue(comando, "en_pva_id", null);

            }
        }

        private void AddCriteriaParameters(SingleCriteria<RequisitoList, string> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_ser_codigo", criteria.Value);
        }

        private void AddCriteriaParameters(GestorRequisitoCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_ser_codigo", criteria.Codigo);
        }

        /// <summary>
        /// All five filters are bound whatever their value; none is skipped when empty or zero.
        /// </summary>
        private void AddCriteriaParameters(RequisitoCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_req_codigo", criteria.Codigo);
            _db.AddParameterWithValue(comando, "ec_req_nombre", criteria.Nombre);
            _db.AddParameterWithValue(comando, "en_ser_id", criteria.ServicioId);
            _db.AddParameterWithValue(comando, "en_tipo_validacion", criteria.TipoValidacionId);
            _db.AddParameterWithValue(comando, "en_rqa_tipo_estudiante", criteria.TipoEstudianteId);
        }

        /// <summary>
        /// The summary takes display text for student type, services and validation type from
        /// columns outside the req_ set, instead of their ids.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, RequisitoInfo obj)
        {
            obj.Codigo = sdr.GetString("req_codigo");
            obj.Nombre = sdr.GetString("req_nombre");
            obj.TipoValidacionId = Convert.ToInt32(sdr.GetValue("req_tipo_validacion"));
            obj.TipoEstudiante = sdr.GetString("tipo_estudiante");
            obj.Servicios = sdr.GetString("servicio");
            obj.TipoRequisito = sdr.GetString("tipovalidacion_nombre");
        }
    }
}
