/*
 * Fetches short person records through stored procedures. Two criteria types share one procedure
 * but bind different inputs: role codes plus identification for the basic search, or an entity id
 * for notifications. A third registration reads a person by id. LoadFields maps each row into a
 * PersonaSimpleInfo and marks it as found.
 */
#region



using Csla;
using Csla.Data;
using System;
using System.Data;
using System.Text;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;



#endregion

namespace Nortebex.Syllabus.Nucleo.DalAdo
{ 
    public class PersonaSimpleDao:GenericDaoBase
    {
        #region Constructor

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="db"></param>
        public PersonaSimpleDao(IDatabase db) : base(db)
    {
            SetParameterPrefix("ent_");

            RegisterQuery<PersonaSimpleInfo>("PKG_SGA_PERSONA.PRC_OBT_PERSONA_ID");

            RegisterQuery<PersonaCriterioBasico>("PKG_SGA_PERSONA.PRC_OBT_PERSONA");
            // Uses the same procedure as the basic search; only the parameters added for each
            // criteria type differ, so the procedure has to accept either set.
            RegisterQuery<PersonaCriterioNotificacion>("PKG_SGA_PERSONA.PRC_OBT_PERSONA");
        }
        #endregion

        #region Metodos
        private void AddCriteriaParameters(PersonaCriterioBasico criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_rol_persona", criteria.CodigoRolPersona);
            _db.AddParameterWithValue(comando, "ec_rol_usuario", criteria.RolUsuario);
            this._db.AddParameterWithValue(comando, "en_tipo_id", criteria.TipoIdentificacionId);
            this._db.AddParameterWithValue(comando, "ec_identificacion", criteria.Identificacion);
        }

        private void AddCriteriaParameters(PersonaCriterioNotificacion criteria, IDbCommand comando)
        {
            this._db.AddParameterWithValue(comando, "en_ente_id", criteria.EnteId); 
        }

        private void LoadFields(SafeDataReader sdr, PersonaSimpleInfo item)
        {
            item.Identificacion = sdr.GetString("ent_identificacion");
            // The identification type comes from tipo_identificacion_id and must be a non-null
            // number for Convert.ToInt32.
            item.TipoIdentificacionId = Convert.ToInt32(sdr.GetValue("tipo_identificacion_id"));
            item.PrimerNombre = sdr.GetString("per_primer_nombre") ?? "";
            item.SegundoNombre = sdr.GetString("per_segundo_nombre") ?? "";
            item.PrimerApellido = sdr.GetString("per_primer_apellido") ?? "";
            item.SegundoApellido = sdr.GetString("per_segundo_apellido") ?? "";
            item.EstadoCivil = sdr.GetString("estado_civil") ?? "";
            item.Genero = sdr.GetString("genero")??"";
            item.Nacionalidad = sdr.GetString("ent_nacionalidad")??"";
            // Set only after every column has been read, so an item is flagged as found just when
            // a row has filled it.
            item.Encontrado = true;
        }

        #endregion

    }
}
