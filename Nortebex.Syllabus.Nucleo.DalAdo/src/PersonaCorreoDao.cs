/*
 * Stores and reads a person's e-mail addresses. The constructor binds insert, update, delete and
 * single-read procedures for PersonaCorreo, plus a list query keyed by an integer parent id.
 * LoadFields fills either the editable PersonaCorreo or the read-only PersonaCorreoInfo from a
 * row. CommonSaveParameters sends the address and its type to the write procedures.
 */
using System;
using System.Text;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Csla;
using Csla.Data;
using System.Data;
using Nortebex.Syllabus.Framework.Common.Util;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class PersonaCorreoDao : GenericDaoBase
    {
        public PersonaCorreoDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("cel_");

            SetAddProcedureName("PKG_SGA_EST_CORREO_ELECTRONICO.PRC_INS_EST_CORREO_ELECTRONICO");
            SetUpdateProcedureName("PKG_SGA_EST_CORREO_ELECTRONICO.PRC_ACT_EST_CORREO_ELECTRONICO");
            SetDeleteProcedureName("PKG_SGA_EST_CORREO_ELECTRONICO.PRC_ELI_EST_CORREO_ELECTRONICO");

            RegisterQuery<PersonaCorreo>("PKG_SGA_EST_CORREO_ELECTRONICO.PRC_OBT_EST_CORREOS");

            // The list query lives in a different package from the write procedures and takes the
            // parent id added by the AddCriteriaParameters overload below.
            RegisterQuery<SingleCriteria<PersonaCorreoList, int>>("PKG_SGA_CORREO_ELECTRONICO.PRC_OBT_CORREO_ELEC_ENTE");
        }


        #region LoadFields

        private void LoadFields(SafeDataReader sdr, PersonaCorreo obj)
        {
            obj.CorreoElectronico = sdr.GetString("cel_mail");
            obj.CorreoTipo = Convert.ToInt32(sdr.GetValue("cel_tipo"));
        }

        /// <summary>
        /// The Info variant reads the same mail and type columns under different property names. It
        /// also reads the type's name and the Guids of the record and of its type.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, PersonaCorreoInfo obj)
        {
            obj.Nombre = sdr.GetString("cel_mail");
            obj.TipoCorreoId = Convert.ToInt32(sdr.GetValue("cel_tipo"));
            obj.TipoCorreoNombre = sdr.GetString("TipoCorreoNombre");

            // Guid columns arrive as text. The local string is reused for the second conversion.
            string guid = sdr.GetString("guid");
            obj.Guid = UtilConvert.StringToGuid(guid);

            guid = sdr.GetString("TipoCorreoGuid");
            obj.TipoCorreoGuid = UtilConvert.StringToGuid(guid);
        }

        /// <summary>
        /// Unlike the private overloads, this one is protected. It sends the criteria value as
        /// en_padre_id.
        /// </summary>
        protected void AddCriteriaParameters(SingleCriteria<PersonaCorreoList, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_padre_id", criteria.Value);
        }
        #endregion
        #region AddParameter
        private void CommonSaveParameters(PersonaCorreo obj, IDbCommand comando)
        {

            _db.AddParameterWithValue(comando, "ec_cel_mail", obj.CorreoElectronico);
            _db.AddParameterWithValue(comando, "en_cel_tipo", obj.CorreoTipo);
        }
        #endregion
    }
}
