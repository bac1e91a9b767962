/*
 * Runs person searches through two procedures of the person package, with the "ent_" prefix.
 * PersonaCriterioAvanzado feeds the role codes and the four name parts to a list procedure.
 * PersonaAvanzadoCriteria feeds the person role, the name parts, and the sort direction and field
 * to a fetch procedure. Each result row fills a PersonaBusquedaInfo with identification type,
 * identification and name parts.
 */
using System.Data;
using Csla.Data;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    /// <summary>
    /// Método de acceso a datos de PersonaBusqueda.
    /// </summary>
    public class PersonaBusquedaDao : GenericDaoBase
    {
        #region Constructor

        /// <summary>
        /// Constructor completo 
        /// </summary>
        public PersonaBusquedaDao(IDatabase db)
            : base(db)
        {
            SetParameterPrefix("ent_");
            // PersonaDao registers this same criteria type against PRC_LIST_PERSONAS with
            // identification and sort inputs, while here it runs PRC_LIS_PERSONA and sends only
            // roles and names.
            RegisterQuery<PersonaCriterioAvanzado>("PKG_SGA_PERSONA.PRC_LIS_PERSONA");
            RegisterQuery<PersonaAvanzadoCriteria>("PKG_SGA_PERSONA.PRC_OBT_PERSONAS");
        }
        #endregion

        #region Métodos

        private void AddCriteriaParameters(PersonaCriterioAvanzado criteria, IDbCommand comando)
        {
            // The person role code and the user role go as separate text inputs; this overload
            // adds no sort inputs.
            _db.AddParameterWithValue(comando, "ec_rol_persona", criteria.CodigoRolPersona);
            _db.AddParameterWithValue(comando, "ec_rol_usuario", criteria.RolUsuario);
            _db.AddParameterWithValue(comando, "ec_primer_nombre", criteria.PrimerNombre);
            _db.AddParameterWithValue(comando, "ec_segundo_nombre", criteria.SegundoNombre);
            _db.AddParameterWithValue(comando, "ec_primer_apellido", criteria.PrimerApellido);
            _db.AddParameterWithValue(comando, "ec_segundo_apellido", criteria.SegundoApellido);
        }

        private void AddCriteriaParameters(PersonaAvanzadoCriteria criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_rol_persona", criteria.CodigoRolPersona);
            _db.AddParameterWithValue(comando, "ec_primer_nombre", criteria.PrimerNombre);
            _db.AddParameterWithValue(comando, "ec_segundo_nombre", criteria.SegundoNombre);
            _db.AddParameterWithValue(comando, "ec_primer_apellido", criteria.PrimerApellido);
            _db.AddParameterWithValue(comando, "ec_segundo_apellido", criteria.SegundoApellido);
            // The sort direction and sort field name come straight from the criteria, so the
            // procedure gets exactly what the caller set.
            _db.AddParameterWithValue(comando, "ec_orden_dir", criteria.DireccionOrdenamiento);
            _db.AddParameterWithValue(comando, "ec_orden", criteria.NombreCampoOrdenamiento);

        }

        private void LoadFields(SafeDataReader sfd, PersonaBusquedaInfo item)
        {
            item.TipoIdentificacionId = System.Convert.ToInt32(sfd.GetValue("ent_identificacion_tipo_id"));
            item.Identificacion = sfd.GetString("ent_identificacion");
            // A null name part becomes an empty string, so callers can join or compare names
            // without null checks; the identification is not given this default.
            item.PrimerNombre = sfd.GetString("per_primer_nombre") ?? string.Empty;
            item.SegundoNombre = sfd.GetString("per_segundo_nombre") ?? string.Empty;
            item.PrimerApellido = sfd.GetString("per_primer_apellido") ?? string.Empty;
            item.SegundoApellido = sfd.GetString("per_segundo_apellido") ?? string.Empty;
        }


        #endregion

    }
}
