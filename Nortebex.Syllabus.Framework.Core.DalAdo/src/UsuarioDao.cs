/*
 * Stores and reads users in the SyllabusSecurity database through the PKG_SEG_USUARIO procedures.
 * The constructor names the insert, update and delete procedures and registers each query type. A
 * Usuario or UsuarioInfo can be fetched by GUID, an account by login string, a single user by
 * identification, or a filtered list by name parts and identification. Saving binds the ente id,
 * and an insert also declares an output GUID that PostInsert copies back onto the object after the
 * call. Two LoadFields overloads fill the full Usuario with its GUID and ente id, and the
 * read-only UsuarioInfo with identification, names and account data.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;
using Csla.Rules;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;

namespace Nortebex.Syllabus.Framework.Core.DalAdo
{
    public class UsuarioDao : GenericDaoBase
    {
        #region CONSTRUCTOR

        public UsuarioDao() : base(ServiceLocator.Current.GetInstance<IDatabase>("SyllabusSecurity"))
        {
            SetParameterPrefix("ent_");
            SetAddProcedureName("PKG_SEG_USUARIO.PRC_INS_USUARIO");
            SetUpdateProcedureName("PKG_SEG_USUARIO.PRC_ACT_USUARIO");
            SetDeleteProcedureName("PKG_SEG_USUARIO.PRC_ELI_USUARIO");

            RegisterQuery<Usuario>("PKG_SEG_USUARIO.PRC_OBT_USUARIO");
            RegisterQuery<SingleCriteria<Usuario, Guid>>("PKG_SEG_USUARIO.PRC_OBT_USUARIO");
            // Lookup by account uses its own procedure and pairs with the ec_cuenta overload
            // below, while the other single-user keys share PRC_OBT_USUARIO.
            RegisterQuery<SingleCriteria<UsuarioInfo, string>>("PKG_SEG_USUARIO.PRC_OBT_USUARIO_CUENTA");
            RegisterQuery<UsuarioInfo>("PKG_SEG_USUARIO.PRC_OBT_USUARIO");
            RegisterQuery<UsuarioCriteria>("PKG_SEG_USUARIO.PRC_OBT_LIST_USUARIO");
            RegisterQuery<SingleCriteria<UsuarioInfo, Guid>>("PKG_SEG_USUARIO.PRC_OBT_USUARIO");
            RegisterQuery<UsuarioIdentificacionCriteria>("PKG_SEG_USUARIO.PRC_OBT_USUARIO_IDENT");
        }
        #endregion

        #region COMMON SAVE PARAMETERS
        private void CommonSaveParameters (Usuario obj, IDbCommand comando)
		{
			
					_db.AddParameterWithValue(comando, "en_ent_id", obj.EnteId);
		
		}
        #endregion
        #region ADD INSERT PARAMETERS
        private void AddInsertParameters(Usuario obj, IDbCommand comando)
        {
			// Output parameter of size 32 that the procedure fills with the new user's GUID as
			// text; it must be declared here, before execution, for PostInsert to read it.
			_db.AddParameter(comando, "sc_guid", DbType.String, ParameterDirection.Output, 32);
        }

		protected void PostInsert(Usuario obj, IDbCommand comando)
		{
		    // Runs after the insert procedure has executed, so the returned text is converted back
		    // into a Guid and becomes the object's identity.
		    obj.Guid = UtilConvert.StringToGuid(_db.GetOutputParameterValue(comando, "sc_guid").ToString());
		}

        #endregion
        #region ADD CRITERIA PARAMETERS
        protected void AddCriteriaParameters(SingleCriteria<Usuario, Guid> criteria, IDbCommand comando)
        {
			
					_db.AddParameterWithValue(comando, "ec_guid", UtilConvert.GuidToString(criteria.Value));
			
        }
        #endregion


        #region ADD CRITERIA PARAMETERS
        private void AddCriteriaParameters(SingleCriteria<UsuarioInfo, string> criteria, IDbCommand comando)
        {
                    _db.AddParameterWithValue(comando, "ec_cuenta", criteria.Value);
            
        }
        private void AddCriteriaParameters(UsuarioIdentificacionCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_identificacion", criteria.Identificacion);

        }


	    #endregion

       
           
       
		
	#region ADD CRITERIA PARAMETERS
        /// <summary>
        /// All five filters are sent on every call, whether or not the caller set them, and how an
        /// unset name part is treated depends on the list procedure.
        /// </summary>
        private void AddCriteriaParameters(UsuarioCriteria criteria, IDbCommand comando)
        {

            _db.AddParameterWithValue(comando, "ec_primer_nombre", criteria.PrimerNombre);
            _db.AddParameterWithValue(comando, "ec_segundo_nombre", criteria.SegundoNombre);
            _db.AddParameterWithValue(comando, "ec_primer_apellido", criteria.PrimerApellido);
            _db.AddParameterWithValue(comando, "ec_segundo_apellido", criteria.SegundoApellido);
            _db.AddParameterWithValue(comando, "ec_identificacion", criteria.Identificacion);
        }
        
        private void AddCriteriaParameters(SingleCriteria<UsuarioInfo, Guid> criteria, IDbCommand comando)
        {

            _db.AddParameterWithValue(comando, "ec_guid", UtilConvert.GuidToString(criteria.Value));

        }
        #endregion



        #region LOAD FIELDS
        private void LoadFields(SafeDataReader sdr, UsuarioInfo obj)
        {
            obj.Identificacion = sdr.GetString("ent_identificacion");
            // Convert.ToInt32 accepts whatever IConvertible numeric type the provider returns for
            // the column; for instance, a decimal 3 becomes the int 3.
            obj.TipoIdentificacionId = Convert.ToInt32(sdr.GetValue("ent_identificacion_tipo_id"));
            obj.PrimerNombre = sdr.GetString("per_primer_nombre");
            obj.SegundoNombre = sdr.GetString("per_segundo_nombre");
            obj.PrimerApellido = sdr.GetString("per_primer_apellido");
            obj.SegundoApellido = sdr.GetString("per_segundo_apellido");
            obj.Login = sdr.GetString("cta_login");
            obj.CuentaId = Convert.ToInt32(sdr.GetValue("cta_id"));
            // The column holds text and becomes the Guid that the GUID lookups above bind back
            // through GuidToString.
            obj.Guid = UtilConvert.StringToGuid(sdr.GetString("usr_guid"));
        }

        private void LoadFields(SafeDataReader sdr, Usuario obj)
        {
		
					// The full Usuario gets only its identity and ente id here, the two values
					// that PostInsert sets and CommonSaveParameters binds.
					obj.Guid = UtilConvert.StringToGuid(sdr.GetString("usr_guid"));
					obj.EnteId = Convert.ToInt32(sdr.GetValue("ent_id"));
	      
           
        }
        #endregion
	}
}
