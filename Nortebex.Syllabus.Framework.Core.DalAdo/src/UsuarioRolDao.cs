/*
 * Saves and reads a user's role assignments in the SyllabusSecurity database through the
 * PKG_SEG_USUARIO_ROL procedures. Saving binds the role id together with the assignment and expiry
 * dates. A single UsuarioRol and a UsuarioRolList keyed by an integer parent id both read from
 * PRC_OBT_LIST_USR_ROL. The two LoadFields overloads map a row either to the editable assignment
 * or to a read-only view that also carries the role's name, code and description and the role and
 * system GUIDs.
 */
using System.Data;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Csla.Base;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;

namespace Nortebex.Syllabus.Framework.Core.DalAdo
{
    public class UsuarioRolDao : GenericDaoBase
    {
        #region CONSTRUCTOR

        public UsuarioRolDao() : base(ServiceLocator.Current.GetInstance<IDatabase>("SyllabusSecurity"))
        {
            SetParameterPrefix("uro_");
		  SetAddProcedureName("PKG_SEG_USUARIO_ROL.PRC_INS_USUARIO_ROL");
          SetUpdateProcedureName("PKG_SEG_USUARIO_ROL.PRC_ACT_USUARIO_ROL");
          SetDeleteProcedureName("PKG_SEG_USUARIO_ROL.PRC_ELI_USUARIO_ROL");

            RegisterQuery<UsuarioRol>("PKG_SEG_USUARIO_ROL.PRC_OBT_LIST_USR_ROL");
            // The list takes its integer key as en_padre_id, bound by the matching overload below.
            RegisterQuery<SingleCriteria<UsuarioRolList, int>>("PKG_SEG_USUARIO_ROL.PRC_OBT_LIST_USR_ROL");

        }
        #endregion

        #region COMMON SAVE PARAMETERS
        private void CommonSaveParameters (UsuarioRol obj, IDbCommand comando)
		{
			
					_db.AddParameterWithValue(comando, "en_rol_id", obj.RolId);
					_db.AddParameterWithValue(comando, "ef_fecha_asignacion", obj.FechaAsignacion);
					_db.AddParameterWithValue(comando, "ef_fecha_vencimiento", obj.FechaVence);

            
		
		}
        #endregion
        #region ADD CRITERIA PARAMETERS
        private void AddCriteriaParameters(SingleCriteria<UsuarioRols, int> criteria, IDbCommand comando)
        {
			  _db.AddParameterWithValue(comando, "en_ent_id", criteria.Value);

        }
        #endregion
       
		
	#region ADD CRITERIA PARAMETERS
        private void AddCriteriaParameters(SingleCriteria<UsuarioRolList, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_padre_id", criteria.Value);
        }
    #endregion
        



        #region LOAD FIELDS
        private void LoadFields (SafeDataReader sdr, UsuarioRol obj)
        {
		
					obj.RolId = System.Convert.ToInt32(sdr.GetValue("rol_id"));
					// SafeDataReader gives DateTime.MinValue for a null date column, so an
					// assignment without an expiry loads with that value rather than failing.
					obj.FechaAsignacion = sdr.GetDateTime("uro_fecha_asignacion");
					obj.FechaVence = sdr.GetDateTime("uro_fecha_vencimiento");
					obj.Guid = UtilConvert.StringToGuid(sdr.GetString("uro_guid"));
           
        }

        private void LoadFields(SafeDataReader sdr, UsuarioRolInfo obj)
        {
            obj.Nombre = sdr.GetString("rol_nombre");
            obj.RolId = System.Convert.ToInt32(sdr.GetValue("rol_id"));
            obj.Codigo = sdr.GetString("rol_codigo");
            // Three different GUIDs are read: uro_guid identifies the assignment itself, while
            // GuidRol and GuidSistema come from the role and system columns.
            obj.Guid = UtilConvert.StringToGuid(sdr.GetString("uro_guid"));
            obj.Descripcion = sdr.GetString("rol_descripcion");
            obj.GuidSistema = UtilConvert.StringToGuid(sdr.GetString("sis_guid"));
            obj.GuidRol = UtilConvert.StringToGuid(sdr.GetString("rol_guid"));

        }
        #endregion
	}
}
