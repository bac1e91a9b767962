/*
 * Reads system records from the database registered as SyllabusSecurity through one stored
 * procedure, PKG_SGA_SISTEMA.PRC_OBT_SISTEMA, which answers lookups by GUID, by integer id or by
 * code string. The constructor registers the procedure name against each query type. Each
 * AddCriteriaParameters overload binds the single parameter its key type needs, and LoadFields
 * copies one result row into a SistemaInfo, turning the stored GUID text back into a Guid.
 */
using System;
using System.Data;
using Csla;
using Csla.Data;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;

namespace Nortebex.Syllabus.Framework.Core.DalAdo
{
    public class SistemaDao : GenericDaoBase
    {
        #region CONSTRUCTOR

        /// <summary>
        /// The connection comes from the service locator entry named SyllabusSecurity.
        /// </summary>
        public SistemaDao(IDatabase db) : base(ServiceLocator.Current.GetInstance<IDatabase>("SyllabusSecurity"))
        {
            SetParameterPrefix("sis_");

            // Registered without a type, unlike the four lookups below, which all share one
            // procedure and differ only in the parameter bound for them.
            RegisterQuery("PKG_SGA_SISTEMA.PRC_LIST_SISTEMAS");
            RegisterQuery<SistemaInfo>("PKG_SGA_SISTEMA.PRC_OBT_SISTEMA");
            RegisterQuery<SingleCriteria<SistemaInfo, Guid>>("PKG_SGA_SISTEMA.PRC_OBT_SISTEMA");
            RegisterQuery<SingleCriteria<SistemaInfo, int>>("PKG_SGA_SISTEMA.PRC_OBT_SISTEMA");
            RegisterQuery<SingleCriteria<SistemaInfo, string>>("PKG_SGA_SISTEMA.PRC_OBT_SISTEMA");
            
        }
        #endregion

        #region LOAD FIELDS
        private void LoadFields(SafeDataReader sdr, SistemaInfo item)
        {
            
          					item.Nombre = sdr.GetString("sis_nombre");
        					item.Codigo = sdr.GetString("sis_codigo");
        					item.Descripcion = sdr.GetString("sis_descripcion");
        					item.VersionSoftware = sdr.GetString("sis_version_software");
        					item.Guid = UtilConvert.StringToGuid(sdr.GetString("sis_guid"));
           
        }
        #endregion
        #region ADD CRITERIA PARAMETERS
        protected void AddCriteriaParameters(SingleCriteria<SistemaInfo, Guid> criteria, IDbCommand comando)
        {
	      
					// GUIDs travel as text, so GuidToString here is the counterpart of
					// StringToGuid in LoadFields.
					_db.AddParameterWithValue(comando, "ec_guid", UtilConvert.GuidToString(criteria.Value));
             
   
        }
        #endregion
        #region ADD CRITERIA PARAMETERS
        protected void AddCriteriaParameters(SingleCriteria<SistemaInfo, string> criteria, IDbCommand comando)
        {

					_db.AddParameterWithValue(comando, "ec_codigo", criteria.Value);
						
        }
        #endregion
        #region ADD CRITERIA PARAMETERS
        protected void AddCriteriaParameters(SingleCriteria<SistemaInfo, int> criteria, IDbCommand comando)
        {

					_db.AddParameterWithValue(comando, "en_id", criteria.Value);
        }
        #endregion
       
    }
}
