/*
 * Saves and reads user sessions on the CONEXION_SEGURIDAD database. The constructor sets
 * InsertSession to false, sets the ses_ prefix and the insert and update procedures, and registers
 * a fetch for Sesion. CommonSaveParameters sends account, channel, login, state, and start and end
 * dates, and LoadFields reads the same six values back. AddCriteriaParameters filters by the login
 * and state held in a SesionCriteria.
 */
using System;
using System.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Csla;
using Csla.Data;
using CommonServiceLocator;

namespace Nortebex.Syllabus.Framework.Core.DalAdo
{
    public class SesionDao : GenericDaoBase
    {
        public SesionDao()
            : base(ServiceLocator.Current.GetInstance<IDatabase>(ConstantesDal.CONEXION_SEGURIDAD))
        {
            InsertSession = false;
            SetParameterPrefix("ses_"); //tabla: Sesiones

            SetAddProcedureName(ConstantesDal.PRC_INS_SESION);
            SetUpdateProcedureName(ConstantesDal.PRC_ACT_SESION);
            RegisterQuery<Sesion>(ConstantesDal.PRC_OBT_SESION);
        }

        #region Métodos privados

        private void CommonSaveParameters(Sesion obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_cta_id", obj.CuentaId);
            _db.AddParameterWithValue(comando, "en_can_id", obj.CanalId);
            _db.AddParameterWithValue(comando, "ec_login", obj.Login);
            _db.AddParameterWithValue(comando, "en_estado", obj.EstadoId);
            _db.AddParameterWithValue(comando, "ef_fecha_inicio", obj.FechaInicio);
            _db.AddParameterWithValue(comando, "ef_fecha_fin", obj.FechaFin);
        }

        private void LoadFields(SafeDataReader sdr, Sesion item)
        {
            // Ids go through Convert.ToInt32, so any numeric type the provider returns becomes an
            // int.
            item.CuentaId = Convert.ToInt32(sdr.GetValue("cta_id"));
            item.CanalId = Convert.ToInt32(sdr.GetValue("can_id"));
            item.Login = sdr.GetString("ses_login");
            item.EstadoId = Convert.ToInt32(sdr.GetValue("ses_estado"));
            item.FechaInicio = sdr.GetDateTime("ses_fecha_inicio");
            item.FechaFin = sdr.GetDateTime("ses_fecha_fin");
        }
        #endregion

        protected void AddCriteriaParameters(SesionCriteria criteria, IDbCommand comando)
        {
            // NombreUsuario is sent as ec_ses_login and EstadoId as en_ses_estado.
            _db.AddParameterWithValue(comando, "ec_ses_login", criteria.NombreUsuario);
            _db.AddParameterWithValue(comando, "en_ses_estado", criteria.EstadoId);
        }
    }
}
