/*
 * Looks up servicio actividades in two ways. A ServicioActividadCriteria binds a servicio id and
 * an AplicaEn value for the list procedure. A string code wrapped in
 * SingleCriteria<ServicioActividadInfo, string> fetches a single activity. Rows from either query
 * fill a ServicioActividadInfo with id, code and name. The ServicioActividad overloads map no
 * fields.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;

namespace Nortebex.Syllabus.ConfiguracionProceso.DalAdo
{
    /// <summary>
    /// Clase Dao de ServicioActividadDao 
    ///</summary>
    public class ServicioActividadDao : GenericDaoBase
    {
        #region Constructores

        public ServicioActividadDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("ase_");
            RegisterQuery<ServicioActividadCriteria>("PKG_SGA_SER_ACTIVIDAD.PRC_OBT_SER_ACTIVIDADES");
            // This registers the same list procedure with no criteria type, alongside the
            // registration keyed on ServicioActividadCriteria.
            RegisterQuery("PKG_SGA_SER_ACTIVIDAD.PRC_OBT_SER_ACTIVIDADES");
            RegisterQuery<SingleCriteria<ServicioActividadInfo, string>>("PKG_SGA_SER_ACTIVIDAD.PRC_OBT_SER_ACTIVIDAD");
        }

        #endregion

        #region Metodos

        private void LoadFields(SafeDataReader sdr, ServicioActividad item)
        {
        }

        private void CommonSaveParameters(ServicioActividad obj, IDbCommand comando)
        {
        }

        /// <summary>
        /// There is one AddCriteriaParameters overload per registered criteria type. This one sends
        /// both en_servicio_id and ec_aplica.
        /// </summary>
        private void AddCriteriaParameters(ServicioActividadCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_servicio_id", criteria.ServicioId);
            _db.AddParameterWithValue(comando, "ec_aplica", criteria.AplicaEn);
        }

        private void AddCriteriaParameters(SingleCriteria<ServicioActividadInfo, string> criteria, IDbCommand comando)
        {
            // The code string is sent as ec_codigo for the single-activity procedure.
            _db.AddParameterWithValue(comando, "ec_codigo", criteria.Value);
        }


        private void LoadFields(SafeDataReader sdr, ServicioActividadInfo obj)
        {
            // A null ase_codigo or ase_nombre becomes an empty string through
            // SafeDataReader.GetString. A null ase_id becomes 0.
            obj.Id = Convert.ToInt32(sdr.GetValue("ase_id"));
            obj.Codigo = sdr.GetString("ase_codigo");
            obj.Nombre = sdr.GetString("ase_nombre");
        }
        #endregion
    }
}
