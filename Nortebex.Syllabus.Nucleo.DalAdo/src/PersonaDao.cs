/*
 * Loads and saves full person records, and serves several person lookups, through the person
 * stored-procedure package. The constructor sets the "ent_" prefix, the insert, update and delete
 * procedures, and eight queries keyed by type: Persona, two criteria classes, an int-keyed
 * PersonaInfo, and single criteria keyed by string, Guid or int, with several sharing one
 * procedure. CommonSaveParameters turns a Persona into inputs, mapping optional catalog ids of
 * zero or less to null and booleans to "S"/"N". One LoadFields overload reads a Persona back. A
 * second fills the read-only PersonaInfo with names, catalog names and Guids.
 */
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Nucleo.BL;
using System;
using System.Data;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    /// <summary>
    /// Método de acceso a datos de Persona.
    /// </summary>
    public class PersonaDao : GenericDaoBase
    {

        #region Constructor
        
        /// <summary>
        /// Constructor completo 
        /// </summary>
        public PersonaDao(IDatabase db): base(db)
        {
            SetParameterPrefix("ent_");
            SetAddProcedureName("PKG_SGA_PERSONA.PRC_INS_PERSONA_COMPLETA");
            SetUpdateProcedureName("PKG_SGA_PERSONA.PRC_ACT_PERSONA_COMPLETA");
            SetDeleteProcedureName("PKG_SGA_PERSONA.PRC_ELI_PERSONA_COMPLETA");
            RegisterQuery<Persona>("PKG_SGA_PERSONA.PRC_OBT_PERSONA_COMPLETA");            
            RegisterQuery<PersonaCriterioBasico>("PKG_SGA_PERSONA.PRC_OBT_PERSONA");
            RegisterQuery<PersonaCriterioAvanzado>("PKG_SGA_PERSONA.PRC_LIST_PERSONAS");
            RegisterQuery<SingleCriteria<PersonaList, string>>("PKG_SGA_PERSONA.PRC_OBT_PERSONA_ID");
            // The Guid and string lookups of PersonaInfo share PRC_OBT_PERSONA with
            // PersonaCriterioBasico. Their overloads decide which inputs reach it: ec_guid,
            // ec_ent_identificacion, or the role and identification set.
            RegisterQuery<SingleCriteria<PersonaInfo, Guid>>("PKG_SGA_PERSONA.PRC_OBT_PERSONA");
            RegisterQuery<SingleCriteria<PersonaInfo, string>>("PKG_SGA_PERSONA.PRC_OBT_PERSONA");
            // The int lookup and the bare PersonaInfo type both use PRC_OBT_PERSONA_ID; the int
            // overload sends en_id.
            RegisterQuery<SingleCriteria<PersonaInfo, int>>("PKG_SGA_PERSONA.PRC_OBT_PERSONA_ID");
            RegisterQuery<PersonaInfo>("PKG_SGA_PERSONA.PRC_OBT_PERSONA_ID");
        }

        #endregion

        #region Métodos

        #region Save

        private void LoadFields(SafeDataReader sdr, Persona obj)
        {
            obj.EstadoCivilId = Convert.ToInt32(sdr.GetValue("estado_civil_id"));
            obj.Genero = Convert.ToInt32(sdr.GetValue("genero_id"));
            obj.TipoSangreId = Convert.ToInt32(sdr.GetValue("tipo_sangre_tipo"));
            obj.PrimerNombre = sdr.GetString("per_primer_nombre");
            obj.SegundoNombre = sdr.GetString("per_segundo_nombre");
            obj.PrimerApellido = sdr.GetString("per_primer_apellido");
            obj.SegundoApellido = sdr.GetString("per_segundo_apellido");
            obj.FechaNacimiento = Convert.ToDateTime(sdr.GetValue("per_fecha_nacimiento"));
            obj.PaisNacimientoId = Convert.ToInt32(sdr.GetValue("per_pais_nacimiento_id"));
            obj.ProvinciaNacimientoId = Convert.ToInt32(sdr.GetValue("per_provincia_nacimiento_id"));
            obj.CantonNacimientoId = Convert.ToInt32(sdr.GetValue("per_canton_nacimiento_id"));
            obj.ParroquiaNacimientoId = Convert.ToInt32(sdr.GetValue("per_parroquia_nacimiento_id"));
            obj.ViveConId = Convert.ToInt32(sdr.GetValue("per_con_quien_vive"));
            // Only exactly "S" makes Residente true, and any other text gives false; the ternary
            // followed by the comparison with 1 reduces to that one check.
            obj.Residente = (sdr.GetString("per_residente") == "S" ? 1 : 0) == 1;
            obj.DiscapacidadId = Convert.ToInt32(sdr.GetValue("per_discapacidad_id"));
            obj.PorcentajeDiscapacidad = Convert.ToInt32(sdr.GetValue("per_discapacidad_porcentaje"));
            obj.LibretaMilitar = sdr.GetString("per_libreta_militar");
            obj.TipoIdentificacion = Convert.ToInt32(sdr.GetValue("ent_identificacion_tipo_id"));
            obj.Identificacion = sdr.GetString("ent_identificacion");
            obj.TipoId = Convert.ToInt32(sdr.GetValue("ent_tipo_ente_id"));
            obj.NacionalidadId = Convert.ToInt32(sdr.GetValue("ent_nacionalidad_id"));
            // Trabaja is text: a per_info_laboral value of 0 gives "NO", and any other number, for
            // example 2, gives "SI".
            obj.Trabaja = Convert.ToInt32(sdr.GetValue("per_info_laboral")) == 0 ? "NO" : "SI";
            obj.CarnetNro = sdr.GetString("per_numero_conadis");
        }

        /// <summary>
        /// Builds the inputs for a Persona save. Optional catalog ids follow one rule: a value
        /// above 0 is sent as is, and 0 or a negative value is sent as null, so EstadoCivilId = 0
        /// reaches the procedure as null. Genero, ViveConId and the disability percentage are sent
        /// unchanged, even when 0.
        /// </summary>
        private void CommonSaveParameters(Persona obj, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_tipo_ente", obj.TipoId);
            _db.AddParameterWithValue(comando, "en_nacionalidad", obj.NacionalidadId);
            // The single full-name input takes NombreCompleto, in addition to the four separate
            // name parts added later.
            _db.AddParameterWithValue(comando, "ec_nombre", obj.NombreCompleto);
            // The two address inputs here, and the two profession inputs below, are always sent as
            // null.
            _db.AddParameterWithValue(comando, "en_dir_principal", null);
            _db.AddParameterWithValue(comando, "en_dir_correspondencia", null);
            _db.AddParameterWithValue(comando, "en_tipo_identificacion", obj.TipoIdentificacion);
            _db.AddParameterWithValue(comando, "ec_identificacion", obj.Identificacion);
            // The IdentificacionPrincipal flag becomes "S" or "N".
            _db.AddParameterWithValue(comando, "ec_principal", obj.IdentificacionPrincipal ? "S" : "N");
            
            if (obj.EstadoCivilId > 0)
            {
                _db.AddParameterWithValue(comando, "en_estado_civil", obj.EstadoCivilId);
            }
            else
            {
                _db.AddParameterWithValue(comando, "en_estado_civil", null);
            }

            _db.AddParameterWithValue(comando, "en_profesion_principal", null);
            _db.AddParameterWithValue(comando, "en_profesion_secundaria", null);
            _db.AddParameterWithValue(comando, "en_genero", obj.Genero);

            if (obj.TipoSangreId > 0)
            {
                _db.AddParameterWithValue(comando, "en_tipo_sangre", obj.TipoSangreId);
            }
            else
            {
                _db.AddParameterWithValue(comando, "en_tipo_sangre", null);
            }

            _db.AddParameterWithValue(comando, "ec_primer_nombre", obj.PrimerNombre);
            _db.AddParameterWithValue(comando, "ec_segundo_nombre", obj.SegundoNombre);
            _db.AddParameterWithValue(comando, "ec_primer_apellido", obj.PrimerApellido);
            _db.AddParameterWithValue(comando, "ec_segundo_apellido", obj.SegundoApellido);
            _db.AddParameterWithValue(comando, "ef_fecha_nacimiento", obj.FechaNacimiento);

            if (obj.PaisNacimientoId > 0)
            {
                _db.AddParameterWithValue(comando, "en_pais_nacimiento", obj.PaisNacimientoId);
            }
            else
            {
                _db.AddParameterWithValue(comando, "en_pais_nacimiento", null);
            }

            if (obj.ProvinciaNacimientoId > 0)
            {
                _db.AddParameterWithValue(comando, "en_provincia_nacimiento", obj.ProvinciaNacimientoId);
            }
            else
            {
                _db.AddParameterWithValue(comando, "en_provincia_nacimiento", null);
            }

            // The parish id is sent under the name en_ciudad_nacimiento, and the canton input is
            // added after it.
            if (obj.ParroquiaNacimientoId > 0)
            {
                _db.AddParameterWithValue(comando, "en_ciudad_nacimiento", obj.ParroquiaNacimientoId);
            }
            else
            {
                _db.AddParameterWithValue(comando, "en_ciudad_nacimiento", null);
            }

            if (obj.CantonNacimientoId > 0)
            {
                _db.AddParameterWithValue(comando, "en_canton_nacimiento", obj.CantonNacimientoId);
            }
            else
            {
                _db.AddParameterWithValue(comando, "en_canton_nacimiento", null);
            }

            _db.AddParameterWithValue(comando, "en_con_quien_vive", obj.ViveConId);
            // Written as "S" or "N", the inverse of the Residente read in LoadFields.
            _db.AddParameterWithValue(comando, "ec_residente", obj.Residente ? "S" : "N");

            if (obj.DiscapacidadId > 0)
            {
                _db.AddParameterWithValue(comando, "en_discapacidad", obj.DiscapacidadId);
            }
            else
            {
                _db.AddParameterWithValue(comando, "en_discapacidad", null);
            }
            // The percentage is sent unchanged, even when the disability id above goes as null.
            _db.AddParameterWithValue(comando, "en_discapacidad_porcentaje", obj.PorcentajeDiscapacidad);
            _db.AddParameterWithValue(comando, "ec_libreta_militar", obj.LibretaMilitar);
            _db.AddParameterWithValue(comando, "ec_numero_conadis", obj.CarnetNro);
        }

        #endregion

        #region Criteria

        /// <summary>
        /// The advanced search sends both role codes, the identification type and number, the four
        /// name parts and the sort inputs.
        /// </summary>
        private void AddCriteriaParameters(PersonaCriterioAvanzado criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_rol_persona", criteria.CodigoRolPersona);
            _db.AddParameterWithValue(comando, "ec_rol_usuario", criteria.RolUsuario);
            _db.AddParameterWithValue(comando, "en_tipo_id", criteria.TipoIdentificacionId);
            _db.AddParameterWithValue(comando, "ec_identificacion", criteria.Identificacion);
            _db.AddParameterWithValue(comando, "ec_primer_nombre", criteria.PrimerNombre);
            _db.AddParameterWithValue(comando, "ec_segundo_nombre", criteria.SegundoNombre);
            _db.AddParameterWithValue(comando, "ec_primer_apellido", criteria.PrimerApellido);
            _db.AddParameterWithValue(comando, "ec_segundo_apellido", criteria.SegundoApellido);
            _db.AddParameterWithValue(comando, "ec_orden_dir", criteria.DireccionOrdenamiento);
            // The sort input is fixed at 1 rather than taken from the criteria; only the direction
            // comes from DireccionOrdenamiento.
            _db.AddParameterWithValue(comando, "ec_orden", 1);

        }

        private void AddCriteriaParameters(SingleCriteria<PersonaInfo, Guid> criteria, IDbCommand comando)
        {
            // The Guid goes as text through GuidToString, matching how guid columns are read back
            // with StringToGuid.
            _db.AddParameterWithValue(comando, "ec_guid", UtilConvert.GuidToString(criteria.Value));
        }

        private void AddCriteriaParameters(SingleCriteria<PersonaInfo, string> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_ent_identificacion", criteria.Value);
        }


        /// <summary>
        /// The basic lookup sends the same role and identification inputs as the advanced one, with
        /// no names or sort.
        /// </summary>
        private void AddCriteriaParameters(PersonaCriterioBasico criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_rol_persona", criteria.CodigoRolPersona);
            _db.AddParameterWithValue(comando, "ec_rol_usuario", criteria.RolUsuario);
            _db.AddParameterWithValue(comando, "en_tipo_id", criteria.TipoIdentificacionId);
            _db.AddParameterWithValue(comando, "ec_identificacion", criteria.Identificacion);
        }

        private void AddCriteriaParameters(SingleCriteria<PersonaInfo, int> criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "en_id", criteria.Value);
        }

        #endregion
   
        #region Load

        /// <summary>
        /// Fills a PersonaInfo from one row. Names and catalog descriptions fall back to an empty
        /// string when null, while TipoSangre, PaisNacimientoNombre and TipoIdentificacionCodigo
        /// keep what GetString returns. Each Guid column arrives as text and goes through
        /// UtilConvert.StringToGuid.
        /// </summary>
        private void LoadFields(SafeDataReader sfd, PersonaInfo item)
        {
            item.Identificacion = sfd.GetString("ent_identificacion");
            // The identification type id comes from tipo_identificacion_id here, not from the
            // ent_identificacion_tipo_id column used by the Persona load.
            item.TipoIdentificacionId = Convert.ToInt32(sfd.GetValue("tipo_identificacion_id"));
            item.PrimerNombre = sfd.GetString("per_primer_nombre") ?? string.Empty;
            item.SegundoNombre = sfd.GetString("per_segundo_nombre") ?? string.Empty;
            item.PrimerApellido = sfd.GetString("per_primer_apellido") ?? string.Empty;
            item.SegundoApellido = sfd.GetString("per_segundo_apellido") ?? string.Empty;
            item.EstadoCivil = sfd.GetString("estado_civil") ?? string.Empty;
            item.Genero = sfd.GetString("genero") ?? string.Empty;
            item.Nacionalidad = sfd.GetString("ent_nacionalidad") ?? string.Empty;
            item.NacionalidadId = Convert.ToInt32(sfd.GetValue("ent_nacionalidad_id"));
            item.Guid = UtilConvert.StringToGuid(sfd.GetString("guid"));
            item.Discapacidad = sfd.GetString("dis_nombre") ?? string.Empty;
            item.DiscapacidadGuid = UtilConvert.StringToGuid(sfd.GetString("dis_guid"));
            item.NacionalidadGuid = UtilConvert.StringToGuid(sfd.GetString("nacionalidad_guid"));
            item.PorcentajeDiscapacidad = Convert.ToInt32(sfd.GetValue("per_discapacidad_porcentaje"));
            item.GeneroGuid = UtilConvert.StringToGuid(sfd.GetString("genero_guid"));
            item.EstadoCivilGuid = UtilConvert.StringToGuid(sfd.GetString("estado_civil_guid"));
            item.TipoIdentificacionCodigo = sfd.GetString("identificacion_codigo");
            item.TipoIdentificacionGuid = UtilConvert.StringToGuid(sfd.GetString("identificacion_guid"));
            item.TipoSangre = sfd.GetString("tipo_sangre");
            item.TipoSangreGuid = UtilConvert.StringToGuid(sfd.GetString("tipo_sangre_guid"));
            // The birth date uses the reader's typed GetDateTime, whereas the Persona load
            // converts the raw value with Convert.ToDateTime.
            item.FechaNacimiento = sfd.GetDateTime("per_fecha_nacimiento");
            item.PaisNacimientoNombre = sfd.GetString("pais_nacimiento");
            item.PaisNacimientoId = Convert.ToInt32(sfd.GetValue("per_pais_nacimiento_id"));
            // Generoid holds the numeric gender id, alongside the Genero text and GeneroGuid read
            // above.
            item.Generoid = Convert.ToInt32(sfd.GetValue("genero_id"));
            item.DiscapacidadId = Convert.ToInt32(sfd.GetValue("discapacidad_id"));
        }
    
        #endregion

        #endregion
    }
}
