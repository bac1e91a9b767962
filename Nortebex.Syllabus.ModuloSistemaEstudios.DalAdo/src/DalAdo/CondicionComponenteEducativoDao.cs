/*
 * Reads educative components that satisfy selection conditions. The constructor registers four
 * lookups against three stored procedures: a paged one for CondicionComponenteEducativoCriteria, a
 * condition query shared by CondicionCriteria and the string SingleCriteria key, and a
 * selection-form query for the int key. Each key has a matching AddCriteriaParameters overload
 * that fills that procedure's inputs. LoadFields copies each returned row into a
 * CondicionComponenteEducativoInfo.
 */
using System;
using System.Data;
using Csla;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ModuloSistemaEstudios.BL;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.DalAdo
{
    public class CondicionComponenteEducativoDao : GenericDaoBase
    {
        public CondicionComponenteEducativoDao(IDatabase db) : base(db)
        {
            SetParameterPrefix("coe_"); //prefijo de parametros
            RegisterQuery<CondicionComponenteEducativoCriteria>("PKG_SGA_FORMA_SELECCION.PRC_OBT_COE_POR_CONDICION_PAG");
            RegisterQuery<CondicionCriteria>("PKG_SGA_FORMA_SELECCION.PRC_OBT_COE_POR_CONDICION");
            // This is the same procedure as the CondicionCriteria lookup, but its overload sends
            // only ec_condicion, not the four inputs that CondicionCriteria sends.
            RegisterQuery<SingleCriteria<CondicionComponenteEducativoList, String>>("PKG_SGA_FORMA_SELECCION.PRC_OBT_COE_POR_CONDICION");
            RegisterQuery<SingleCriteria<CondicionComponenteEducativoList, int>>("PKG_SGA_FORMA_SELECCION.PRC_OBT_COE_FORMA_SELECCION");
        }


        #region [Independientes]

        private void LoadFields(Csla.Data.SafeDataReader sdr, CondicionComponenteEducativoInfo item)
        {
            item.Codigo = sdr.GetString("coe_codigo");
            item.Nombre = sdr.GetString("coe_nombre");
            item.AreaFormacion = Convert.ToInt32(sdr.GetValue("coe_area_formacion"));
            item.FechaCreacion = sdr.GetDateTime("coe_fecha_creacion");
            item.FechaCaducidad = sdr.GetDateTime("coe_fecha_caducidad");
            item.NivelAcademicoId = Convert.ToInt32(sdr.GetValue("nac_id"));
            item.Competencias = sdr.GetString("coe_competencia");
            item.Tipo = Convert.ToInt32(sdr.GetValue("coe_tipo"));
            item.ModalidadDistancia = Convert.ToInt32(sdr.GetValue("mod_distancia"));
            item.ModalidadPresencial = Convert.ToInt32(sdr.GetValue("mod_presencial"));
            item.NumeroHijos = Convert.ToInt32(sdr.GetValue("num_hijos"));
            // The integrated component and the credit count are optional. When GetValue yields
            // null the assignment is skipped and the property keeps its existing value. The
            // columns above are converted with no such check.
            Object id = sdr.GetValue("coe_integrado");
            if (id != null)
            {
                item.CoeIntegrado = Convert.ToInt32(id);
            }
            Object val = sdr.GetValue("coe_numero_creditos");
            if (val != null)
            {
                item.Creditos = Convert.ToInt32(val);
            }
        }

        #endregion


        #region search methods

        protected void AddCriteriaParameters(CondicionCriteria criteria, IDbCommand comando)
        {
            
            // The conditions travel as one string array parameter, so the procedure receives the
            // whole list in a single call alongside the approval form, modality and academic-level
            // inputs.
            _db.AddParameterArray(comando,ParameterDirection.Input, "ec_condiciones", criteria.Condiciones, DbType.String);
            _db.AddParameterWithValue(comando, "ec_forma_aprobacion", criteria.CodigoFormaAprobacion);
            _db.AddParameterWithValue(comando, "en_mod_id", criteria.ModadlidadId);
            _db.AddParameterWithValue(comando, "en_nac_id", criteria.NivelAcademicoId);
        }

        protected void AddCriteriaParameters(CondicionComponenteEducativoCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_condicion", criteria.Condicion);
        }

        protected void AddCriteriaParameters(SingleCriteria<CondicionComponenteEducativoList, String> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_condicion", criteria.Value);
        }

        /// <summary>
        /// The int key is sent as a selection-form id (en_fse_id), not as condition text.
        /// </summary>
        protected void AddCriteriaParameters(SingleCriteria<CondicionComponenteEducativoList, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_fse_id", criteria.Value);
        }

        #endregion
    }
}
