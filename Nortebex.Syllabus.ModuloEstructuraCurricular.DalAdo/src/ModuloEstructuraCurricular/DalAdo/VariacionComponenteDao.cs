/*
 * Maps variation detail components between stored procedures and the business objects
 * VariacionComponente, VariacionComponenteInfo and VariacionComponenteCmd. The constructor names
 * the insert, update and delete procedures and ties each criteria type to a query procedure. The
 * parameter methods bind input ids and, for the usage check, an output flag. The LoadFields
 * overloads turn either that output or each reader row into object fields. CommonSaveParameters
 * binds the editable fields used when saving.
 */
using System;
using System.Text;
using Csla;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.ModuloEstructuraCurricular.BL;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Common.Util;

namespace Nortebex.Syllabus.ModuloEstructuraCurricular.DalAdo
{
    public class VariacionComponenteDao : GenericDaoBase
    {
        #region Propiedades
        #endregion

        #region Constructores
        public VariacionComponenteDao(IDatabase db) : base(db)
        {
            SetParameterPrefix("vad_");
            SetAddProcedureName("PKG_SGA_VARIACION_DETALLE.PRC_INS_VARIACION_DETALLE");
            SetUpdateProcedureName("PKG_SGA_VARIACION_DETALLE.PRC_ACT_VARIACION_DETALLE");
            SetDeleteProcedureName("PKG_SGA_VARIACION_DETALLE.PRC_ELI_VARIACION_DETALLE");
            // The single item and the list criteria below share this procedure; the list criteria
            // passes its id as en_padre_id.
            RegisterQuery<VariacionComponente>("PKG_SGA_VARIACION_DETALLE.PRC_OBT_VARIACION_DETALLES");
            // This check takes a component id and a variation id, and reports whether that detail
            // is in use.
            RegisterQuery<VariacionComponenteCmd>("PKG_SGA_VARIACION_DETALLE.PRC_VRF_COE_DET_UTILIZADO");
            this.RegisterQuery<SingleCriteria<VariacionComponenteList, int>>("PKG_SGA_VARIACION_DETALLE.PRC_OBT_VARIACION_DETALLES");
        }
        #endregion

        #region Metodos
        protected void AddCriteriaParameters(SingleCriteria<VariacionComponenteList, int> criteria, IDbCommand comando)
        {
            // The criteria's single Value is the parent id whose details are listed.
            _db.AddParameterWithValue(comando, "en_padre_id", criteria.Value);
        }

        private  void AddCriteriaParameters(VariacionComponenteCmd criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_coe_id", criteria.ComponenteId);
            _db.AddParameterWithValue(comando, "en_var_id", criteria.VariacionId);
            // LoadFields reads this output back by the same name, so the two names must match.
            _db.AddParameter(comando, "sn_resultado", DbType.Int32, ParameterDirection.Output);
        }

        private void LoadFields(IDbCommand comando, VariacionComponenteCmd criteria)
        {
            // Any value above zero means the component is in use; for example, 1 gives true and 0
            // gives false.
            criteria._result = Convert.ToInt32(_db.GetOutputParameterValue(comando, "sn_resultado").ToString()) > 0;
        }
        private void LoadFields(Csla.Data.SafeDataReader sdr, VariacionComponente item)
        {
            // Numeric columns go through Convert.ToInt32, so the procedure may return them as any
            // numeric type.
            item.ComponenteEducativoId = Convert.ToInt32(sdr.GetValue("coe_id"));
            item.CreditosRequisitos = Convert.ToInt32(sdr.GetValue("vad_num_cred_requeridos"));
            item.Nivel = Convert.ToInt32(sdr.GetValue("vad_nivel"));
            item.GrupoId = Convert.ToInt32(sdr.GetValue("gpv_id"));
            item.GrupoSistemaEstudiosId = Convert.ToInt32(sdr.GetValue("seg_id"));
            
            item.Codigo = sdr.GetString("coe_codigo");
            item.Nombre = sdr.GetString("coe_nombre");
            item.GrupoNombre = sdr.GetString("grupo_nombre");
            item.Creditos = Convert.ToInt32(sdr.GetValue("coe_numero_creditos"));
           
        }

        /// <summary>
        /// Reads the same columns as the VariacionComponente overload, plus obligatorio, which is
        /// read as a string and turned into a bool.
        /// </summary>
        private void LoadFields(Csla.Data.SafeDataReader sdr, VariacionComponenteInfo item)
        {
            item.ComponenteEducativoId = Convert.ToInt32(sdr.GetValue("coe_id"));
            item.CreditosRequisitos = Convert.ToInt32(sdr.GetValue("vad_num_cred_requeridos"));
            item.Nivel = Convert.ToInt32(sdr.GetValue("vad_nivel"));
            item.GrupoId = Convert.ToInt32(sdr.GetValue("gpv_id"));
            item.GrupoSistemaEstudiosId = Convert.ToInt32(sdr.GetValue("seg_id"));

            item.Codigo = sdr.GetString("coe_codigo");
            item.Nombre = sdr.GetString("coe_nombre");
            item.GrupoNombre = sdr.GetString("grupo_nombre");
            item.Creditos = Convert.ToInt32(sdr.GetValue("coe_numero_creditos"));
            item.Obligatorio = UtilConvert.ToBool(sdr.GetString("obligatorio").ToString());
        }
        /// <summary>
        /// Only the component id, required credits, level and group id are bound here. Read-only
        /// columns such as the code, name and group system id are not sent.
        /// </summary>
        private void CommonSaveParameters(VariacionComponente obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_coe_id", obj.ComponenteEducativoId);
            _db.AddParameterWithValue(comando, "en_vad_num_cred_requeridos", obj.CreditosRequisitos);
            _db.AddParameterWithValue(comando, "en_vad_nivel", obj.Nivel);
            _db.AddParameterWithValue(comando, "en_gpv_id", obj.GrupoId);
           
        }

        #endregion

    }


}
