/*
 * Links requirements to services through the PKG_SGA_SER_REQUISITO procedures; only insert and
 * delete procedures are set, with no update. Two pairs of registrations share a procedure.
 * RequisitoServicio and an int SingleCriteria use PRC_OBT_SER_REQUISITOS, while
 * RequisitoServicioCriteria and a string SingleCriteria use PRC_LIST_SER_REQUISITO. LoadFields
 * fills the editable link with just the service id, or fills the read-only summary with service,
 * requirement and validation-process details.
 */
using System;
using System.Data;
using System.Data.Common;

using Csla;
using Csla.Data;

using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ConfiguracionProceso.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.DalAdo
{
    public class RequisitoServicioDao: GenericDaoBase
    {
        public RequisitoServicioDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("srq_");

            SetDeleteProcedureName("PKG_SGA_SER_REQUISITO.PRC_ELI_SER_REQUISITO");
            SetAddProcedureName("PKG_SGA_SER_REQUISITO.PRC_INS_SER_REQUISITO");

            RegisterQuery<RequisitoServicio>("PKG_SGA_SER_REQUISITO.PRC_OBT_SER_REQUISITOS");
            RegisterQuery<RequisitoServicioCriteria>("PKG_SGA_SER_REQUISITO.PRC_LIST_SER_REQUISITO");
            RegisterQuery<SingleCriteria<RequisitoServicioList, string>>("PKG_SGA_SER_REQUISITO.PRC_LIST_SER_REQUISITO");
            RegisterQuery<SingleCriteria<RequisitoServicioList, int>>("PKG_SGA_SER_REQUISITO.PRC_OBT_SER_REQUISITOS");
        }

        private void LoadFields(SafeDataReader sdr, RequisitoServicio obj)
        {
            obj.ServicioId = Convert.ToInt32(sdr.GetValue("ser_id"));
        }

        private void CommonSaveParameters(RequisitoServicio obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_ser_id", obj.ServicioId);
        }

        /// <summary>
        /// The int is the parent id, sent as en_padre_id to PRC_OBT_SER_REQUISITOS.
        /// </summary>
        private void AddCriteriaParameters(SingleCriteria<RequisitoServicioList, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_padre_id", criteria.Value);
        }

        private void AddCriteriaParameters(SingleCriteria<RequisitoServicioList, string> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_ser_codigo", criteria.Value);
        }

        /// <summary>
        /// Binds the same ec_ser_codigo as the string SingleCriteria overload, here taken from
        /// ServicioCodigo.
        /// </summary>
        private void AddCriteriaParameters(RequisitoServicioCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_ser_codigo", criteria.ServicioCodigo);
        }

        private void LoadFields(SafeDataReader sdr, RequisitoServicioInfo item)
        {
            // Reads service, link and requirement columns from one row. The srq_id column is
            // written to Id through a cast to SyReadOnlyChildBase<RequisitoServicioInfo>, and
            // TipoValidacionNOmbre comes from itc_nombre.
            item.ServicioNombre = sdr.GetString("ser_nombre");
            item.ServicioCodigo = sdr.GetString("ser_codigo");
            item.ServicioId = Convert.ToInt32(sdr.GetValue("ser_id"));

            ((Framework.Csla.Base.SyReadOnlyChildBase<RequisitoServicioInfo>)item).Id = Convert.ToInt32(sdr.GetValue("srq_id"));
            item.TipoValidacionNOmbre = sdr.GetString("itc_nombre");


            item.RequisitoId = Convert.ToInt32(sdr.GetValue("req_id"));
            item.RequisitoCodigo = sdr.GetString("req_codigo");
            item.RequisitoNombre = sdr.GetString("req_nombre");
            item.TipoValidacionId = Convert.ToInt32(sdr.GetValue("req_tipo_validacion"));
            item.ProcesoValidacionId = Convert.ToInt32(sdr.GetValue("pva_id"));
            item.ProcesoValidacionNombre = sdr.GetString("pva_nombre");
        }
    }
}
