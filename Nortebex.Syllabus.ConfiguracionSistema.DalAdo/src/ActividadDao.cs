/*
 * Reads calendar-activity configuration rows through two registered stored-procedure queries, one
 * keyed by an ActividadCriterio and one that produces ActividadInfo rows. AddCriteriaParameters
 * binds the activity-service id as the only filter set by hand. LoadFields maps each returned row
 * onto an ActividadInfo.
 */
using System;
using Csla;
using Csla.Data;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.ConfiguracionSistema.BL;

namespace Nortebex.Syllabus.ConfiguracionSistema.DalAdo
{
    /// <summary>
    /// Implementación de DAO para ADO.NET para <see cref="Actividad"/>.
    /// </summary>
    /// <remarks>Nombre de clase generada originalmente: ClcCalendarioActividadDalAdo</remarks>
    public class ActividadDao : GenericDaoBase
    {
        /// <summary>
        /// Construye una instancia de este tipo.
        /// </summary> 
        public ActividadDao(IDatabase db)
            : base(db)
        {
            // parámetros con este prefijo son populados automáticamente por GenericDaoBase
            SetParameterPrefix("clc_");
            RegisterQuery<ActividadCriterio>("PKG_SGA_CAL_ASE_CONFIGURACION.PRC_OBT_CAL_ASE_CONFIGURACIONS");
            RegisterQuery<ActividadInfo>("PKG_SGA_CAL_ASE_CONFIGURACION.PRC_OBT_CAL_ASE_CONFIG_2");
        }

        void AddCriteriaParameters(ActividadCriterio criteria, IDbCommand comando)
        {
            // The criterion's ActividadServicioId is the single filter value bound explicitly for
            // this query.
            _db.AddParameterWithValue(comando, "en_act_servicio", criteria.ActividadServicioId);
        }
        void LoadFields(SafeDataReader sdr, ActividadInfo obj)
        {
            // Convert.ToInt32 accepts whatever numeric type the provider returns for the id
            // columns, so the mapping does not depend on the exact column type.
            obj.CalendarioId = Convert.ToInt32(sdr.GetValue("cal_id"));
            obj.ActividadServicioId = Convert.ToInt32(sdr.GetValue("ase_id"));
            obj.FechaInicio = sdr.GetDateTime("clc_fecha_desde");
            obj.FechaFin = sdr.GetDateTime("clc_fecha_hasta");
            obj.ActividadCodigo = sdr.GetString("ase_codigo");
            obj.ServicioCodigo = sdr.GetString("ser_codigo");
            obj.PeriodoAcademicoId = Convert.ToInt32(sdr.GetValue("pac_id"));
            var vigenteTemp = sdr.GetChar("clc_vigente");
            // Only the character "S" makes Vigente true; "N" or any other character gives false.
            obj.Vigente = vigenteTemp.ToString().Equals("S");
        }
    }
}
