/*
 * Maps student data spread over person, ente and socioeconomic columns to and from Estudiante, and
 * reads brief EstudianteInfo rows. The constructor gives the base the ent_ prefix, the insert,
 * update and delete procedure names, and one query per type. LoadFields fills the objects from
 * rows, CommonSaveParameters turns an Estudiante into procedure parameters, and the
 * AddCriteriaParameters overloads bind the two person searches. On the way out, catalog ids that
 * aren't positive are sent as null. Yes/no flags are stored as "S"/"N", and reads check for "S".
 */
using System;
using System.Text;
using System.Data;
using Csla.Data;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.Nucleo.DalAdo
{
    public class EstudianteDao : GenericDaoBase
    {
        /// <summary>
        /// The two person criteria types search in different ways. PersonaCriterioBasico matches on
        /// an identification, and PersonaCriterioAvanzado matches on name parts, with a sort
        /// direction.
        /// </summary>
        public EstudianteDao(IDatabase db)
            : base(db)
        {

            SetParameterPrefix("ent_");


            SetAddProcedureName("PKG_SGA_ESTUDIANTE.PRC_INS_ESTUDIANTE");
            SetUpdateProcedureName("PKG_SGA_ESTUDIANTE.PRC_ACT_ESTUDIANTE");

            SetDeleteProcedureName("PKG_SGA_ESTUDIANTE.PRC_ELI_ESTUDIANTE");

            RegisterQuery<Estudiante>("PKG_SGA_ESTUDIANTE.PRC_OBT_ESTUDIANTE");//estudiante
            RegisterQuery<PersonaCriterioBasico>("PKG_SGA_PERSONA.PRC_OBT_PERSONA_X_IDENT");//persona
            RegisterQuery<PersonaCriterioAvanzado>("PKG_SGA_PERSONA.PRC_OBT_PERSONAS");//persona
            RegisterQuery<EstudianteInfo>("PKG_SGA_PERSONA.PRC_OBT_PERSONAPORID");

        } //constructor

        #region Metodos Load
        /// <summary>
        /// Reads one row that joins the person (per_), ente (ent_) and socioeconomic (edt_, ipd_)
        /// columns. Numeric columns go through Convert.ToInt32 on GetValue, so a NULL becomes 0
        /// instead of throwing. For example, a NULL per_discapacidad_id gives DiscapacidadId 0,
        /// which CommonSaveParameters then sends as null.
        /// </summary>
        private void LoadFields(SafeDataReader sdr,Estudiante obj)
        {
            
            
            //Entidad Estudiante
            obj.EstadoCivilId= Convert.ToInt32(sdr.GetValue("estado_civil_id"));
            obj.Genero = Convert.ToInt32(sdr.GetValue("genero_id"));
            obj.TipoSangreId = Convert.ToInt32(sdr.GetValue("tipo_sangre_tipo"));
            //Entidad persona           
            obj.PrimerNombre = sdr.GetString("per_primer_nombre").Trim();
            obj.SegundoNombre = sdr.GetString("per_segundo_nombre").Trim();
            obj.PrimerApellido = sdr.GetString("per_primer_apellido").Trim();
            obj.SegundoApellido = sdr.GetString("per_segundo_apellido").Trim();
            // Convert.ToDateTime of a NULL value gives DateTime.MinValue, not an exception.
            obj.FechaNacimiento = Convert.ToDateTime(sdr.GetValue("per_fecha_nacimiento"));
            obj.PaisNacimientoId = Convert.ToInt32(sdr.GetValue("per_pais_nacimiento_id"));
            obj.ProvinciaNacimientoId = Convert.ToInt32(sdr.GetValue("per_provincia_nacimiento_id"));
            obj.CantonNacimientoId = Convert.ToInt32(sdr.GetValue("per_canton_nacimiento_id"));
            obj.ParroquiaNacimientoId = Convert.ToInt32(sdr.GetValue("per_parroquia_nacimiento_id"));
            obj.ViveConId = Convert.ToInt32(sdr.GetValue("per_con_quien_vive"));
            // Only an exact "S" counts as true. Lowercase "s", "N" and an empty value all give
            // false.
            obj.Residente = (sdr.GetString("per_residente") == "S")? true:false;
            obj.DiscapacidadId=Convert.ToInt32(sdr.GetValue("per_discapacidad_id"));
            obj.PorcentajeDiscapacidad = Convert.ToInt32(sdr.GetValue("per_discapacidad_porcentaje"));
            obj.LibretaMilitar = sdr.GetString("per_libreta_militar");
            
            //Entidad ente


            obj.TipoIdentificacion = Convert.ToInt32(sdr.GetValue("ent_identificacion_tipo_id"));
            obj.Identificacion = sdr.GetString("ent_identificacion");
            obj.TipoId = Convert.ToInt32(sdr.GetValue("ent_tipo_ente_id"));
            obj.NacionalidadId = Convert.ToInt32(sdr.GetValue("ent_nacionalidad_id"));

            //entidad InformacionSocioeco
            obj.EnfermedadCatastrofica = (sdr.GetString("edt_enf_catastrofica") == "S")?true:false;
            obj.EtniaId = Convert.ToInt32(sdr.GetValue("edt_etnia"));
            obj.TipoViviendaId = Convert.ToInt32(sdr.GetValue("ipd_tipo_vivienda"));

            // Vehiculo and TarjetaCredito are nullable, so they keep a third state. If the column
            // reads as empty, the property is left untouched; otherwise "S" gives true and any
            // other value gives false.
            if(!(sdr.GetString("ipd_vehiculo_propio") == ""))
            {
                obj.Vehiculo = (sdr.GetString("ipd_vehiculo_propio") == "S");
            }
            if(!(sdr.GetString("ipd_tarjeta_credito") == ""))
            {
                obj.TarjetaCredito = (sdr.GetString("ipd_tarjeta_credito") == "S");
            }

            // GetValue gives null for a NULL column. In that case NumeroPersonas keeps its current
            // value instead of being forced to 0.
            var per_nucleo_familiar= sdr.GetValue("ipd_num_per_nucleo_familiar");
            if(!(per_nucleo_familiar == null))
            {
                obj.NumeroPersonas = Convert.ToInt32(per_nucleo_familiar);
            }

            // Both version numbers are read here and sent back unchanged by CommonSaveParameters,
            // so a save carries the versions that were loaded.
            obj.VerionPersona = Convert.ToInt32(sdr.GetValue("per_version_registro"));
            obj.VersionEnte= Convert.ToInt32(sdr.GetValue("ente_version_registro"));
            

           
            obj.RangoIngresoMensualId = Convert.ToInt32(sdr.GetValue("ipd_ingreso_mensual"));
            obj.CarnetNro = sdr.GetString("per_numero_conadis");
         
          
        }
        #endregion

        #region Metodos Save
        /// <summary>
        /// Builds the full parameter set for an Estudiante. Ente, person and socioeconomic values
        /// go into one command, so the procedure receives the whole record at once.
        /// </summary>
        private void CommonSaveParameters(Estudiante obj, IDbCommand comando)
        {
            #region parameters
            //Paramtetros de Entidad Ente
            _db.AddParameterWithValue(comando, "en_tipo_ente", obj.TipoId);  
            _db.AddParameterWithValue(comando, "en_nacionalidad", obj.NacionalidadId);
            _db.AddParameterWithValue(comando, "ec_nombre", obj.NombreCompleto);
            // The address and profession parameters are always sent as null by this method,
            // whatever the object holds.
            _db.AddParameterWithValue(comando, "en_dir_principal", null);
            _db.AddParameterWithValue(comando, "en_dir_correspondencia", null);
            _db.AddParameterWithValue(comando, "en_tipo_identificacion", obj.TipoIdentificacion);
            _db.AddParameterWithValue(comando, "ec_identificacion", obj.Identificacion);
            // The boolean is written as "S"/"N", matching what LoadFields checks for.
            _db.AddParameterWithValue(comando, "ec_principal", (obj.IdentificacionPrincipal ? "S" : "N"));

            //Parametros de Entidad Persona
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
            // Unlike the guarded ids above, ViveConId, EtniaId, TipoViviendaId,
            // RangoIngresoMensualId, Genero and PorcentajeDiscapacidad are sent as they are, so a
            // 0 goes out as 0 rather than null.
            _db.AddParameterWithValue(comando, "en_con_quien_vive", obj.ViveConId);
            _db.AddParameterWithValue(comando, "ec_residente", (obj.Residente ? "S" : "N"));
            _db.AddParameterWithValue(comando, "ec_enfermedad_catastrofica", obj.EnfermedadCatastrofica ? "S" : "N");
            _db.AddParameterWithValue(comando, "en_etnia", obj.EtniaId);
            if (obj.DiscapacidadId > 0)
            {
                _db.AddParameterWithValue(comando, "en_discapacidad", obj.DiscapacidadId);
            }
            else
            {
                _db.AddParameterWithValue(comando, "en_discapacidad", null);
            }
            _db.AddParameterWithValue(comando, "en_discapacidad_porcentaje", obj.PorcentajeDiscapacidad);
            _db.AddParameterWithValue(comando, "ec_libreta_militar", obj.LibretaMilitar);
            _db.AddParameterWithValue(comando, "en_rol", obj.TipoRol);
            _db.AddParameterWithValue(comando, "en_ipd_tipo_vivienda", obj.TipoViviendaId);
            // A null flag goes out as null; otherwise it goes out as "S"/"N". This keeps the three
            // states that LoadFields sets up.
            if (obj.Vehiculo.HasValue)
            {
                _db.AddParameterWithValue(comando, "ec_ipd_vehiculo_propio", (obj.Vehiculo.Value ? "S" : "N"));
            }
            else
            {
                _db.AddParameterWithValue(comando, "ec_ipd_vehiculo_propio", null);
            }
            if (obj.TarjetaCredito.HasValue)
            {
                _db.AddParameterWithValue(comando, "ec_ipd_tarjeta_credito", (obj.TarjetaCredito.Value ? "S" : "N"));
            }
            else
            {
                _db.AddParameterWithValue(comando, "ec_ipd_tarjeta_credito", null);
            }
            _db.AddParameterWithValue(comando, "en_ipd_ingreso_mensual", obj.RangoIngresoMensualId);
            // NumeroPersonas is sent without a check, so the value left by LoadFields when the
            // column was NULL is what gets saved.
            _db.AddParameterWithValue(comando, "en_ipd_num_per_nucleo_familiar", obj.NumeroPersonas);
            _db.AddParameterWithValue(comando, "ec_numero_conadis", obj.CarnetNro);

            //Parametros para versionamiento
            _db.AddParameterWithValue(comando, "en_per_version_registro", obj.VerionPersona);
            _db.AddParameterWithValue(comando, "en_ente_version_registro", obj.VersionEnte);

            

            #endregion
        }

        #endregion

        #region Metodos DeleteDao
       
        #endregion

        #region Metodos auxiliares

        /// <summary>
        /// Binds a lookup by role code, identification type and identification number.
        /// </summary>
        protected void AddCriteriaParameters(PersonaCriterioBasico criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_rol_persona", criteria.CodigoRolPersona);
            _db.AddParameterWithValue(comando, "en_tipo_id", criteria.TipoIdentificacionId);
            _db.AddParameterWithValue(comando, "ec_identificacion", criteria.Identificacion);
        }
        /// <summary>
        /// Binds a search by role and the four name parts. ec_orden is fixed at 1, so only the
        /// direction comes from the criteria.
        /// </summary>
        protected void AddCriteriaParameters(PersonaCriterioAvanzado criteria, IDbCommand comando)
        {
            _db.AddParameterWithValue(comando, "ec_rol_persona", criteria.CodigoRolPersona);
            _db.AddParameterWithValue(comando, "ec_primer_nombre", criteria.PrimerNombre);
            _db.AddParameterWithValue(comando, "ec_segundo_nombre", criteria.SegundoNombre);
            _db.AddParameterWithValue(comando, "ec_primer_apellido", criteria.PrimerApellido);
            _db.AddParameterWithValue(comando, "ec_segundo_apellido", criteria.SegundoApellido);
            _db.AddParameterWithValue(comando, "ec_orden_dir", criteria.DireccionOrdenamiento);
            _db.AddParameterWithValue(comando, "ec_orden", 1);
        }
        #endregion

        #region EstudianteInfo
        /// <summary>
        /// Fills only the identification and the names. Encontrado is set true on every row read
        /// here, which marks the objects that a row actually reached.
        /// </summary>
        private void LoadFields(SafeDataReader sdr, EstudianteInfo obj)
        {
            obj.Identificacion = sdr.GetString("ent_identificacion");
            obj.TipoIdentificacionId = Convert.ToInt32(sdr.GetValue("tipo_identificacion_id"));
            obj.PrimerNombre = sdr.GetString("per_primer_nombre").Trim();
            obj.SegundoNombre = sdr.GetString("per_segundo_nombre").Trim();
            obj.PrimerApellido = sdr.GetString("per_primer_apellido").Trim();
            obj.SegundoApellido = sdr.GetString("per_segundo_apellido").Trim();
            obj.Encontrado = true;
        }
        #endregion

    } //Estudiante


}
