/*
 * Stores the detail values of a parametrization and reads them back either as editable
 * ParametrizacionDetalle items or as ParametrizacionDetalleInfo rows. The single-item query and
 * the list query keyed by parent id both call the same procedure. Saving binds only the value and
 * the business-scope id by hand.
 */
using System;
using Csla;
using Csla.Data;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ConfiguracionSistema.BL;
using Nortebex.Syllabus.Recursos.Dal;

namespace Nortebex.Syllabus.ConfiguracionSistema.DalAdo
{
    /// <summary>
    /// Implementación de DAO para ADO.NET para <see cref="ParametrizacionDetalle"/>.
    /// </summary>
    /// <remarks>Nombre de clase generada originalmente: PamParametrizacionDetalleDetalleDalAdo</remarks>
    public class ParametrizacionDetalleDao : GenericDaoBase
    {
        /// <summary>
        /// Construye una instancia de este tipo.
        /// </summary> 
        public ParametrizacionDetalleDao(IDatabase db)
            : base(db)
        {
            // parámetros con este prefijo son populados automáticamente por GenericDaoBase
            SetParameterPrefix("prd_");
            SetAddProcedureName("PKG_SGA_PAM_DETALLE.PRC_INS_PAM_DETALLE");
			SetUpdateProcedureName("PKG_SGA_PAM_DETALLE.PRC_ACT_PAM_DETALLE");
			SetDeleteProcedureName("PKG_SGA_PAM_DETALLE.PRC_ELI_PAM_DETALLE");
			RegisterQuery<ParametrizacionDetalle>("PKG_SGA_PAM_DETALLE.PRC_OBT_PAM_DETALLES");
			// This is the same procedure as above; here the integer criterion is bound as
			// en_padre_id in AddCriteriaParameters.
			RegisterQuery<SingleCriteria<ParametrizacionDetalleList, int>>("PKG_SGA_PAM_DETALLE.PRC_OBT_PAM_DETALLES");
        }

        void LoadFields(SafeDataReader sdr, ParametrizacionDetalle obj)
        {
			// Valor is kept as text here, unlike the integer values read by the calendar DAOs.
			obj.Valor = sdr.GetString("prd_valor");
			obj.AmbitoNegocioId = Convert.ToInt32( sdr.GetValue("asi_id"));
			// Only this mapping reads pam_id; the Info mapping below does not.
			obj.ParametrizacionId = Convert.ToInt32( sdr.GetValue("pam_id"));
			obj.CodigoVariableNegocio = sdr.GetString("vne_codigo");
			obj.VariableNegocioId = Convert.ToInt32( sdr.GetValue("vne_id"));
			obj.VariableNegocioNombre = sdr.GetString("vne_nombre");
			obj.OrigenDato = sdr.GetString("vne_origen_dato");
		}
        
        /// <summary>
        /// pam_id is not bound here, unlike in the sub-detail DAO that calls the same insert and
        /// update procedures.
        /// </summary>
        void CommonSaveParameters(ParametrizacionDetalle obj, IDbCommand comando)
        {
			_db.AddParameterWithValue(comando, "ec_prd_valor", obj.Valor);
			_db.AddParameterWithValue(comando, "en_asi_id", obj.AmbitoNegocioId);
		}
        
        void AddCriteriaParameters(SingleCriteria<ParametrizacionDetalleList, int> criteria, IDbCommand comando)
        {
			_db.AddParameterWithValue(comando, "en_padre_id", criteria.Value);
		}
		#region SplittedData

		void LoadFields(SafeDataReader sdr, ParametrizacionDetalleInfo obj)
        {
           obj.Valor = sdr.GetString("prd_valor");
			obj.AmbitoNegocioId = Convert.ToInt32( sdr.GetValue("asi_id"));
			obj.CodigoVariableNegocio = sdr.GetString("vne_codigo");
			obj.VariableNegocioId = Convert.ToInt32( sdr.GetValue("vne_id"));
			obj.VariableNegocioNombre = sdr.GetString("vne_nombre");
			obj.OrigenDato = sdr.GetString("vne_origen_dato");
			// SetNombre runs last, after every field above has been filled.
			obj.SetNombre();
        }
        #endregion
    }
}
