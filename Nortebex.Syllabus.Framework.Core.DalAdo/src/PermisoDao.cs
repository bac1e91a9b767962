/*
 * Reads and saves permissions on the CONEXION_SEGURIDAD database. The constructor sets the prm_
 * prefix and the insert, update and delete procedures, plus four fetches. A Permiso and a Guid
 * SingleCriteria share PRC_OBT_PERMISO, while UsuarioPermisoCriteria and RolPermisoCriteria list
 * permissions by user or by role. On insert, CommonSaveParameters supplies the fields and
 * AddInsertParameters adds an output sc_guid. PostInsert copies the returned value onto the
 * Permiso, so it has something to read only after the command has run. PermisoInfo is a read model
 * that adds functionality and action names, codes and guids.
 */
using System;
using System.Data;
using Nortebex.Syllabus.Framework.Common.Util;
using CommonServiceLocator;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Dal;
using Csla;
using Csla.Data;

namespace Nortebex.Syllabus.Framework.Core.DalAdo
{
    public class PermisoDao : GenericDaoBase
    {
        public PermisoDao()
            : base(ServiceLocator.Current.GetInstance<IDatabase>(ConstantesDal.CONEXION_SEGURIDAD))
        {
            SetParameterPrefix("prm_"); //tabla: Permisos
            SetAddProcedureName(ConstantesDal.PRC_INS_PERMISO);
            SetUpdateProcedureName(ConstantesDal.PRC_ACT_PERMISO);
            SetDeleteProcedureName(ConstantesDal.PRC_ELI_PERMISO);
            //Aquí es una operación Fetch
            RegisterQuery<Permiso>(ConstantesDal.PRC_OBT_PERMISO);

            RegisterQuery<UsuarioPermisoCriteria>(ConstantesDal.PRC_OBT_PERMISOS_USR);
            RegisterQuery<RolPermisoCriteria>(ConstantesDal.PRC_OBT_PERMISOS_ROL);
            RegisterQuery<SingleCriteria<Permiso, Guid>>(ConstantesDal.PRC_OBT_PERMISO);
        }

        #region Métodos privados

        private void LoadFields(SafeDataReader sdr, Permiso entidad)
        {
            // The editable Permiso keeps ids: trx_id for the functionality and tra_id for the
            // functionality action.
            entidad.RolId = Convert.ToInt32(sdr.GetValue("rol_id"));
            entidad.FuncionalidadId = Convert.ToInt32(sdr.GetValue("trx_id"));
            entidad.FuncionalidadAccionId = Convert.ToInt32(sdr.GetValue("tra_id"));
            entidad.Nombre = sdr.GetString("prm_nombre");
            entidad.Autorizado = UtilConvert.ToBool(sdr.GetString("prm_autorizado"));
            entidad.Guid = UtilConvert.StringToGuid(sdr.GetString("prm_guid"));
            entidad.FechaCreacion = sdr.GetDateTime("prm_fecha_creacion");
        }
        #endregion

        #region operaciones

        private void CommonSaveParameters(Permiso obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_rol_id", obj.RolId);
            // en_ent_id is always sent as null.
            _db.AddParameterWithValue(comando, "en_ent_id", null);
            _db.AddParameterWithValue(comando, "en_tra_id", obj.FuncionalidadAccionId);
            _db.AddParameterWithValue(comando, "ec_nombre", obj.Nombre);
            // FechaCreacion is sent as ef_fecha_desde.
            _db.AddParameterWithValue(comando, "ef_fecha_desde", obj.FechaCreacion);
            // Autorizado is sent as text via UtilConvert.ToString and read back with
            // UtilConvert.ToBool.
            _db.AddParameterWithValue(comando, "ec_autorizado", UtilConvert.ToString(obj.Autorizado));
        }

        private void AddInsertParameters(Permiso obj, IDbCommand comando)
        {
            // A string output parameter needs a size, and 32 characters are reserved here for the
            // guid text.
            _db.AddParameter(comando, "sc_guid",
                                   DbType.String,
                                   ParameterDirection.Output, 32);
        }

        protected void PostInsert(Permiso obj, IDbCommand comando)
        {
            obj.Guid = UtilConvert.StringToGuid(_db.GetOutputParameterValue(comando, "sc_guid").ToString());
        }
        #endregion

        #region Métodos privados

        protected void AddCriteriaParameters(SingleCriteria<Permiso, Guid> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_guid",
                                            UtilConvert.GuidToString(criteria.Value));
        }

        /// <summary>
        /// The user list and the role list both send their id as en_id; only the registered
        /// procedure differs.
        /// </summary>
        private void AddCriteriaParameters(UsuarioPermisoCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.UsuarioId);
        }

        private void AddCriteriaParameters(RolPermisoCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.RolId);
        }

        /// <summary>
        /// Unlike Permiso, this keeps acc_id, the action id, rather than tra_id, alongside the
        /// functionality's code, name and guid.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, PermisoInfo obj)
        {
            obj.Permiso = sdr.GetString("prm_nombre");
            obj.FuncionalidadId = Convert.ToInt32(sdr.GetValue("trx_id"));
            obj.CodigoFuncionalidad = sdr.GetString("trx_codigo_funcionalidad");
            obj.Funcionalidad = sdr.GetString("trx_nombre");
            obj.GuidFuncionalidad = UtilConvert.StringToGuid(sdr.GetString("trx_guid"));
            obj.Autorizado = UtilConvert.ToBool(sdr.GetString("prm_autorizado"));
            obj.Accion = sdr.GetString("acc_nombre");
            obj.CodigoAccion = sdr.GetString("acc_codigo");
            obj.AccionId = Convert.ToInt32(sdr.GetValue("acc_id"));
            obj.Guid = UtilConvert.StringToGuid(sdr.GetString("prm_guid"));
            obj.FechaCreacion = sdr.GetDateTime("prm_fecha_creacion");
            obj.AccionGuid = UtilConvert.StringToGuid(sdr.GetString("acc_guid"));
        }
        #endregion
    }
}
