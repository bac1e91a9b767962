/*
 * Reads and saves the roles of a person under the pro_ prefix. The constructor names the insert,
 * update, delete and read procedures for PersonaRol, and also registers a separate list query
 * keyed by an int. PersonaRol rows bring the version, role id and role name, while the list rows
 * fill PersonaRolInfo with only a name and a code.
 */
using System;
using System.Text;
using System.Data;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Dal;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class PersonaRolDao : GenericDaoBase
    {
        public PersonaRolDao(IDatabase db)
            : base(db)
        {
            
            SetParameterPrefix("pro_");
            
            SetAddProcedureName("PKG_SGA_PERSONA_ROL.PRC_INS_PERSONA_ROL");
            SetUpdateProcedureName("PKG_SGA_PERSONA_ROL.PRC_ACT_PERSONA_ROL");
            SetDeleteProcedureName("PKG_SGA_PERSONA_ROL.PRC_ELI_PERSONA_ROL");

            RegisterQuery<PersonaRol>("PKG_SGA_PERSONA_ROL.PRC_OBT_PERSONA_ROLS");            
            


            RegisterQuery<SingleCriteria<PersonaRolList, int>>("PKG_SGA_PERSONA_ROL.PRC_LIST_ROL");

        } //constructor


        #region Metodos Load
        private void LoadFields(SafeDataReader sdr, PersonaRol obj)
        {
            // The version number is read along with the role. A NULL version becomes 0.
            obj.VersionRegistro = Convert.ToInt32(sdr.GetValue("pro_version_registro"));
            obj.RolId = Convert.ToInt32(sdr.GetValue("pro_rol_id"));
            obj.RolNombre = sdr.GetString("rol_name");
        }
        #endregion

        #region Metodos Save

        private void CommonSaveParameters(PersonaRol obj, IDbCommand comando)
        {
            // Only the role id is sent by this method; the other PersonaRol values loaded above
            // aren't part of it.
            _db.AddParameterWithValue(comando, "en_pro_rol_id", obj.RolId);
        }

        #endregion

        #region Metodos DeleteDao
       
        #endregion

        #region Metodos auxiliares
        //AddCriteriaParameters
        protected void AddCriteriaParameters(SingleCriteria<PersonaRolList, int> criteria, IDbCommand comando)
        {
            // The int key of the list query is bound as en_padre_id, with no range check.
            _db.AddParameterWithValue(comando, "en_padre_id", criteria.Value);
        }
        #endregion
        /// <summary>
        /// These column names have no underscore, unlike rol_name above, so each column name has to
        /// match the query that produces the row.
        /// </summary>
        private void LoadFields(Csla.Data.SafeDataReader sdr, PersonaRolInfo obj)
        {
            obj.Nombre = sdr.GetString("rolnombre");
            obj.Codigo = sdr.GetString("rolcodigo");
        }
    } 

}
