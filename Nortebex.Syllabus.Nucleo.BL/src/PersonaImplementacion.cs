/*
 * Holds one person's identity, name, birth and demographic data as a CSLA editable root object.
 * Addresses, phones and emails are child lists that load on first access. Validation runs as
 * properties are set: choosing an identification type looks up that type's code, and the dependent
 * identification number is then checked against that code and, for a new person, against numbers
 * already stored. Objects are made only through the two factory methods, which go through the data
 * portal to the DataPortal_ methods. Insert, update and delete call stored procedures inside a
 * transaction, put the open database in LocalContext and then save the loaded child lists.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Nortebex.Syllabus.Framework.Validations;
using System.Security.Cryptography;
using System.Text;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework;
using Csla.Validation;
using Nortebex.Syllabus.Recursos.BL;
namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Serializable is needed because the CSLA data portal can copy the object, with the child
    /// lists held in its fields, between client and server.
    /// </summary>
    [Serializable]
    public class PersonaImplementacion : SyEditableRootBase<PersonaImplementacion>
    {
        #region Business Methods

        #region Campos
        /// <summary>
        /// Each static PropertyInfo registers a managed field with CSLA. GetProperty, SetProperty,
        /// LoadProperty and ReadProperty all reach the value through it, and the lambda ties it to
        /// the public property it backs.
        /// </summary>
        private static PropertyInfo<int> TipoIdentificacionProperty =
            RegisterProperty<int>(c => c.TipoIdentificacion);

        private static PropertyInfo<string> IdentificacionProperty =
            RegisterProperty<string>(c => c.Identificacion);

        private static PropertyInfo<int> TipoIdProperty =
            RegisterProperty<int>(c => c.TipoId);

        private static PropertyInfo<int> NacionalidadIdProperty =
            RegisterProperty<int>(c => c.NacionalidadId);

        private static PropertyInfo<int> DireccionPrincipalIdProperty =
            RegisterProperty<int>(c => c.DireccionPrincipalId);

        private static PropertyInfo<int> DireccionCorrespondenciaIdProperty =
            RegisterProperty<int>(c => c.DireccionCorrespondenciaId);

        /// <summary>
        /// Registered against the property Direccions. The field stays absent until that getter
        /// first loads it, which FieldManager.FieldExists detects.
        /// </summary>
        private static PropertyInfo<PersonaDireccions> DireccionesProperty =
            RegisterProperty<PersonaDireccions>(c => c.Direccions);

        private static PropertyInfo<PersonaTelefonos> TelefonosProperty =
            RegisterProperty<PersonaTelefonos>(c => c.Telefonos);

        private static PropertyInfo<PersonaCorreos> CorreosProperty =
            RegisterProperty<PersonaCorreos>(c => c.Correos);

        private static PropertyInfo<int> EstadoCivilIdProperty =
            RegisterProperty<int>(c => c.EstadoCivilId);

        private static PropertyInfo<int> ProfesionPrincipalIdProperty =
            RegisterProperty<int>(c => c.ProfesionPrincipalId);

        private static PropertyInfo<int> ProfesionSecundariaIdProperty =
            RegisterProperty<int>(c => c.ProfesionSecundariaId);

        private static PropertyInfo<int> GeneroProperty =
            RegisterProperty<int>(c => c.Genero);

        private static PropertyInfo<int> TipoSangreIdProperty =
            RegisterProperty<int>(c => c.TipoSangreId);

        private static PropertyInfo<string> PrimerNombreProperty =
            RegisterProperty<string>(c => c.PrimerNombre);

        private static PropertyInfo<string> SegundoNombreProperty =
            RegisterProperty<string>(c => c.SegundoNombre);

        private static PropertyInfo<string> PrimerApellidoProperty =
            RegisterProperty<string>(c => c.PrimerApellido);

        private static PropertyInfo<string> SegundoApellidoProperty =
            RegisterProperty<string>(c => c.SegundoApellido);

        private static PropertyInfo<DateTime> FechaNacimientoProperty =
            RegisterProperty<DateTime>(c => c.FechaNacimiento);

        /// <summary>
        /// Backs PaisNacimientoId under this name, and the insert reads it for en_pais_nacimiento.
        /// </summary>
        private static PropertyInfo<int> IdPaisNacimientoIdProperty =
            RegisterProperty<int>(c => c.PaisNacimientoId);

        private static PropertyInfo<int> ProvinciaNacimientoIdProperty =
            RegisterProperty<int>(c => c.ProvinciaNacimientoId);
        private static PropertyInfo<int> CantonNacimientoIdProperty =
            RegisterProperty<int>(c => c.CantonNacimientoId);
        private static PropertyInfo<int> CiudadNacimientoIdProperty =
            RegisterProperty<int>(c => c.CiudadNacimientoId);

        private static PropertyInfo<string> ResidenteProperty =
            RegisterProperty<string>(c => c.Residente);

        private static PropertyInfo<int> ViveConIdProperty =
            RegisterProperty<int>(c => c.ViveConId);

        private static PropertyInfo<int> DiscapacidadIdProperty =
            RegisterProperty<int>(c => c.DiscapacidadId);

        private static PropertyInfo<int> PorcentajeDiscapacidadProperty =
            RegisterProperty<int>(c => c.PorcentajeDiscapacidad);

        private static PropertyInfo<string> LibretaMilitarProperty =
            RegisterProperty<string>(c => c.LibretaMilitar);

        #endregion

        #region Propiedades En Campos

        /// <summary>
        /// Attribute rules from the validations framework. Through the dependency added in
        /// AddBusinessRules, rechecking this property also reruns the rules of Identificacion.
        /// </summary>
        [IdentificadorEnteroValido]
        [Requerido]
        public int TipoIdentificacion
        {
            // GetProperty passes through CSLA's read authorization. The data access methods below
            // use ReadProperty instead, which skips that check.
            get { return GetProperty(TipoIdentificacionProperty); }
            // SetProperty marks the object dirty and runs this property's rules when the new value
            // differs from the stored one.
            set { SetProperty(TipoIdentificacionProperty, value); }
        }

        /// <summary>
        /// The pattern accepts letters, digits, comma, dot, underscore and hyphen: "AB-12.3"
        /// matches, but "AB 12" fails on its space. Because of the star it also matches an empty
        /// string, so emptiness is left to Requerido.
        /// </summary>
        [ExpresionRegular(@"^[a-zA-Z0-9,._-]*$")]
        [Requerido]
        [MaximaLongitudCadena(20)]
        public string Identificacion
        {
            get { return GetProperty(IdentificacionProperty); }
            set { SetProperty(IdentificacionProperty, value); }
        }

        /// <summary>
        /// No rule covers this value. The insert sends it as en_tipo_ente, and the fetch fills it
        /// from ent_tipo_ente_id.
        /// </summary>
        public int TipoId
        {
            get { return GetProperty(TipoIdProperty); }
            set { SetProperty(TipoIdProperty, value); }
        }

        [Requerido]
        public int NacionalidadId
        {
            get { return GetProperty(NacionalidadIdProperty); }
            set { SetProperty(NacionalidadIdProperty, value); }
        }

        /// <summary>
        /// Computed, not stored: joins the four name parts with single spaces, and a null part
        /// becomes empty. First name "A", second name null and surnames "B" and "C" give "A  B C",
        /// with two spaces. The insert sends this text as ec_nombre.
        /// </summary>
        public string NombreCompleto
        {
            get
            {
                return string.Format("{0} {1} {2} {3}", PrimerNombre, SegundoNombre, PrimerApellido, SegundoApellido);
            }
        }

        public int DireccionPrincipalId
        {
            get { return GetProperty(DireccionPrincipalIdProperty); }
            set { SetProperty(DireccionPrincipalIdProperty, value); }
        }

        public int DireccionCorrespondenciaId
        {
            get { return GetProperty(DireccionCorrespondenciaIdProperty); }
            set { SetProperty(DireccionCorrespondenciaIdProperty, value); }
        }

        /// <summary>
        /// Direcciones del ente
        /// </summary>
        public PersonaDireccions Direccions
        {
            // Loads only once. The first read creates an empty list for a new person or fetches
            // the stored list by this.Id, and later reads return that same list. A list created
            // while the person was new is therefore not fetched again after the insert.
            get
            {
                if (!FieldManager.FieldExists(DireccionesProperty))
                {
                    // LoadProperty stores the list without marking the person dirty or running
                    // rules, so merely reading the property does not make the object need saving.
                    LoadProperty(DireccionesProperty, IsNew ? PersonaDireccions.NewPersonaDirecciones() : PersonaDireccions.GetPersonaDirecciones(this.Id));
                }
                return GetProperty(DireccionesProperty);
            }
            // The internal setter goes through SetProperty, so replacing the whole list from
            // inside this assembly counts as a change.
            internal set
            {
                SetProperty(DireccionesProperty, value);
            }
        }

        /// <summary>
        /// Same one-time loading as Direccions, using the telephone list's own New and Get factory
        /// methods.
        /// </summary>
        public PersonaTelefonos Telefonos
        {
            get
            {
                if (!FieldManager.FieldExists(TelefonosProperty))
                {
                    LoadProperty(TelefonosProperty, IsNew ? PersonaTelefonos.NewPersonaTelefonos() : PersonaTelefonos.GetPersonaTelefonos(this.Id));
                }
                return GetProperty(TelefonosProperty);
            }
            internal set
            {
                SetProperty(TelefonosProperty, value);
            }
        }

        /// <summary>
        /// Same one-time loading as Direccions, for the email list.
        /// </summary>
        public PersonaCorreos Correos
        {
            get
            {
                if (!FieldManager.FieldExists(CorreosProperty))
                {
                    LoadProperty(CorreosProperty, IsNew ? PersonaCorreos.NewPersonaCorreos() : PersonaCorreos.GetPersonaCorreos(this.Id));
                }
                return GetProperty(CorreosProperty);
            }
            internal set
            {
                SetProperty(CorreosProperty, value);
            }
        }

        public int EstadoCivilId
        {
            get { return GetProperty(EstadoCivilIdProperty); }
            set { SetProperty(EstadoCivilIdProperty, value); }
        }

        public int ProfesionPrincipalId
        {
            get { return GetProperty(ProfesionPrincipalIdProperty); }
            set { SetProperty(ProfesionPrincipalIdProperty, value); }
        }

        public int ProfesionSecundariaId
        {
            get { return GetProperty(ProfesionSecundariaIdProperty); }
            set { SetProperty(ProfesionSecundariaIdProperty, value); }
        }

        [Requerido]
        [IdentificadorEnteroValido]
        public int Genero
        {
            get { return GetProperty(GeneroProperty); }
            set { SetProperty(GeneroProperty, value); }
        }

        public int TipoSangreId
        {
            get { return GetProperty(TipoSangreIdProperty); }
            set { SetProperty(TipoSangreIdProperty, value); }
        }

        [PrimerNombrePersona]
        [Requerido]
        public string PrimerNombre
        {
            get { return GetProperty(PrimerNombreProperty); }
            set { SetProperty(PrimerNombreProperty, value); }
        }

        [SegundoNombrePersona]
        public string SegundoNombre
        {
            get { return GetProperty(SegundoNombreProperty); }
            set { SetProperty(SegundoNombreProperty, value); }
        }

        [PrimerApellidoPersona]
        [Requerido]
        public string PrimerApellido
        {
            get { return GetProperty(PrimerApellidoProperty); }
            set { SetProperty(PrimerApellidoProperty, value); }
        }

        [SegundoApellidoPersona]
        public string SegundoApellido
        {
            get { return GetProperty(SegundoApellidoProperty); }
            set { SetProperty(SegundoApellidoProperty, value); }
        }

        /// <summary>
        /// DateTime is a value type, so an unset birth date is DateTime.MinValue rather than null.
        /// </summary>
        [Requerido]
        public DateTime FechaNacimiento
        {
            get { return GetProperty(FechaNacimientoProperty); }
            set { SetProperty(FechaNacimientoProperty, value); }
        }

        public int PaisNacimientoId
        {
            get { return GetProperty(IdPaisNacimientoIdProperty); }
            set { SetProperty(IdPaisNacimientoIdProperty, value); }
        }

        public int ProvinciaNacimientoId
        {
            get { return GetProperty(ProvinciaNacimientoIdProperty); }
            set { SetProperty(ProvinciaNacimientoIdProperty, value); }
        }

        public int CantonNacimientoId
        {
            get { return GetProperty(CantonNacimientoIdProperty); }
            set { SetProperty(CantonNacimientoIdProperty, value); }
        }

        public int CiudadNacimientoId
        {
            get { return GetProperty(CiudadNacimientoIdProperty); }
            set { SetProperty(CiudadNacimientoIdProperty, value);}
        }

        /// <summary>
        /// Stored as text. The insert sends "S" when it is null or empty, and the update sends it
        /// unchanged.
        /// </summary>
        public string Residente
        {
            get
            {
                return GetProperty(ResidenteProperty);
            }

            set
            {
                SetProperty(ResidenteProperty, value);
            }
        }

        public int ViveConId
        {
            get { return GetProperty(ViveConIdProperty); }
            set { SetProperty(ViveConIdProperty, value); }
        }

        public int DiscapacidadId
        {
            get { return GetProperty(DiscapacidadIdProperty); }
            set { SetProperty(DiscapacidadIdProperty, value); }
        }

        public int PorcentajeDiscapacidad
        {
            get { return GetProperty(PorcentajeDiscapacidadProperty); }
            set { SetProperty(PorcentajeDiscapacidadProperty, value); }
        }

        public string LibretaMilitar
        {
            get { return GetProperty(LibretaMilitarProperty); }
            set { SetProperty(LibretaMilitarProperty, value); }
        }

        /// <summary>
        /// A plain auto-property outside the field manager, so setting it runs no rules and does
        /// not mark the object dirty. GetTipoIdentificacion fills it and ValidarOperaciones reads
        /// it.
        /// </summary>
        public string TipoIdentificacionCodigo { get; internal set; }


        #endregion

        /// <summary>
        /// Only defers to the base class, leaving a place for setup that must run when the object
        /// is built.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Propiedades dependientes del negocio
        /// </summary>
        protected override void AddBusinessRules()
        {
            // Base rules are added first, and the rules below are added to them.
            base.AddBusinessRules();

            // Runs when the rules of TipoIdentificacion are checked. It always passes and exists
            // for its side effect of filling TipoIdentificacionCodigo.
            ValidationRules.AddRule<PersonaImplementacion>(GetTipoIdentificacion, TipoIdentificacionProperty);
            // Both this rule and the next are attached to Identificacion. They run when that
            // property is set and, through the dependency below, whenever the rules of
            // TipoIdentificacion run.
            ValidationRules.AddRule<PersonaImplementacion>(ValidarOperaciones, IdentificacionProperty);
            ValidationRules.AddRule<PersonaImplementacion>(ExisteIdentificacion, IdentificacionProperty);
            // Makes each check of TipoIdentificacion's rules also rerun Identificacion's rules,
            // one way only because of false. Setting the type first refreshes the code and then
            // validates the number against it, while setting the number does not rerun the type
            // lookup.
            ValidationRules.AddDependentProperty(TipoIdentificacionProperty, IdentificacionProperty, false);
        }

        /// <summary>
        /// Checks the number against the type's code with ValidadorIdentificacion and copies the
        /// validator's message into the rule description on failure. When either the code or the
        /// number is empty, the rule is reported broken without a description being set here.
        /// </summary>
        private static bool ValidarOperaciones<T>(T target, RuleArgs e) where T : PersonaImplementacion
        {
            var estado = false;
            // IsNullOrEmpty treats null and empty alike, so in both cases the validator is not
            // called.
            if (!string.IsNullOrEmpty(target.TipoIdentificacionCodigo) && !string.IsNullOrEmpty(target.Identificacion))
            {
                var validador = new ValidadorIdentificacion();

                // resulado carries pass or fail, and mensaje carries the text shown for a failure.
                var resultado = validador.ValidaIdentificacion(target.TipoIdentificacionCodigo, target.Identificacion);

                if (!resultado.resulado)
                {
                    e.Description = resultado.mensaje;
                }

                // The validator's verdict is returned unchanged, so false here marks
                // Identificacion as broken.
                return resultado.resulado;
            }
            else
            {
                return estado;
            }
        }

        /// <summary>
        /// The description is set before the check so it is ready if the rule breaks. Only a new
        /// person is checked, as in Persona and Estudiante: a stored one would find its own number.
        /// </summary>
        private static bool ExisteIdentificacion<T>(T target, RuleArgs e) where T : PersonaImplementacion
        {
            e.Description = Textos.IdentificacionYaExiste;
            // For a new person whose number the command reports as already stored, the negation
            // gives false and the rule breaks with the description set above. ReadProperty reads
            // the number without an authorization check.
            return !target.IsNew || !IdentificacionExisteCmd.Execute(target.ReadProperty(IdentificacionProperty));
        }

        /// <summary>
        /// Always returns true, so it never breaks and only refreshes TipoIdentificacionCodigo.
        /// When the type is 0 or negative no lookup is made and the code keeps its previous value:
        /// changing the type from 3 to 0 leaves the code found for 3.
        /// </summary>
        private static bool GetTipoIdentificacion<T>(T target, RuleArgs e) where T : PersonaImplementacion
        {
            if (target.TipoIdentificacion > 0)
            {
                // GetItemCodigoCmd looks up the item by the type id, and its Codigo is kept for
                // ValidarOperaciones.
                target.TipoIdentificacionCodigo = GetItemCodigoCmd.Execute(target.TipoIdentificacion).Codigo;
            }
            return true;
        }

        /// <summary>
        /// Factory method. Creates a new <see cref="PersonaImplementacion"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="PersonaImplementacion"/> object.</returns>
        public static PersonaImplementacion NewPersonaImplementacion()
        {
            // DataPortal.Create builds the object through the private constructor and runs
            // DataPortal_Create, which stays on the client because of RunLocal.
            return DataPortal.Create<PersonaImplementacion>();
        }

        /// <summary>
        /// Factory method. Loads a <see cref="PersonaImplementacion"/> object, based on given parameters.
        /// </summary>
        /// <param name="id">The Id parameter of the PersonaImplementacion to fetch.</param>
        /// <returns>A reference to the fetched <see cref="PersonaImplementacion"/> object.</returns>
        public static PersonaImplementacion GetPersonaImplementacion(int id)
        {
            // Wrapping the id in SingleCriteria lets the data portal route the call to the
            // DataPortal_Fetch overload that takes that criteria type.
            return DataPortal.Fetch<PersonaImplementacion>(new SingleCriteria<PersonaImplementacion, int>(id));
        }

        /// <summary>
        /// Private so callers must use the factory methods, while the data portal can still
        /// construct the object.
        /// </summary>
        private PersonaImplementacion()
        {
        }

        #region ADO.NET Data Access

        /// <summary>
        /// RunLocal keeps creation on the calling side instead of sending it to an application
        /// server.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            base.DataPortal_Create();
        }

        /// <summary>
        /// Loads a <see cref="PersonaImplementacion"/> object from the database.
        /// </summary>
        private void DataPortal_Fetch(SingleCriteria<PersonaImplementacion, int> criteria)
        {
            using (var db = DatabaseFactory.CreateDatabase())
            {
                using (var command = db.CreateSPCommand(""))
                {
                    // The id from the criteria is the only input value.
                    db.AddParameterWithValue(command, "en_id", criteria.Value);
                    // An output parameter of DbType.Object, through which the procedure returns
                    // the rows the reader walks.
                    db.AddParameter(command, "sq_resultados", System.Data.DbType.Object, System.Data.ParameterDirection.Output);
                    // The reader, command and database are each disposed by their using blocks,
                    // innermost first.
                    using (var reader = db.ExecuteSafeDataReader(command))
                    {
                        // A null reader or no rows leaves every property at its default. With
                        // several rows, each row overwrites the one before it, so the last row
                        // wins.
                        while (reader != null && reader.Read())
                        { 

                            // These assignments go through the public setters, so each one runs
                            // its property's rules as it is loaded.
                            this.TipoId = Convert.ToInt32(reader.GetValue("ent_tipo_ente_id"));
                            this.EstadoCivilId = Convert.ToInt32(reader.GetValue("per_estado_civil_id"));
                            this.ProfesionPrincipalId = Convert.ToInt32(reader.GetValue("per_profesion_principal_id"));
                            this.ProfesionSecundariaId = Convert.ToInt32(reader.GetValue("per_profesion_secundaria_id"));
                            this.Genero = Convert.ToInt32(reader.GetValue("per_genero_id"));
                            this.TipoSangreId = Convert.ToInt32(reader.GetValue("per_tipo_sangre_id"));
                            this.PrimerNombre = reader.GetString("per_primer_nombre");
                            this.SegundoNombre = reader.GetString("per_segundo_nombre");
                            this.PrimerApellido = reader.GetString("per_primer_apellido");
                            this.SegundoApellido =reader.GetString("per_segundo_apellido");
                            this.FechaNacimiento = reader.GetDateTime("per_fecha_nacimiento");
                            this.NacionalidadId = Convert.ToInt32(reader.GetValue("per_pais_nacimiento_id"));
                            this.Residente = reader.GetString("per_residente");
                            this.ViveConId =Convert.ToInt32(reader.GetValue("per_con_quien_vive"));
                            this.PorcentajeDiscapacidad = Convert.ToInt32(reader.GetValue("per_discapacidad_porcentaje"));
                            this.LibretaMilitar = reader.GetString("per_libreta_militar");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a new <see cref="PersonaImplementacion"/> object in the database.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Insert()
        {
            // The Transactional attribute makes CSLA run the whole method in a TransactionScope,
            // so the person row and the child lists saved below commit or roll back together.
            using (var db = DatabaseFactory.CreateDatabase())
            {
                // The procedure takes every column in one call and returns the new key in sn_id.
                using (var command = db.CreateSPCommand("PKG_SGA_PERSONA.PRC_INS_PERSONA_COMPLETA"))
                {
                    db.AddParameterWithValue(command, "en_tipo_ente", ReadProperty(TipoIdProperty));
                    db.AddParameterWithValue(command, "en_nacionalidad", ReadProperty(NacionalidadIdProperty));
                    // Sends the computed NombreCompleto, not a stored field.
                    db.AddParameterWithValue(command, "ec_nombre", NombreCompleto);

                    // For the optional ids, zero means no selection and is sent as null instead of
                    // 0: DireccionPrincipalId 0 gives null, and 12 gives 12. The same test repeats
                    // for each optional id below.
                    if (ReadProperty(DireccionPrincipalIdProperty) == 0)
                    {
                        db.AddParameterWithValue(command, "en_dir_principal", null);
                    }
                    else
                    {
                        db.AddParameterWithValue(command, "en_dir_principal", ReadProperty(DireccionPrincipalIdProperty));
                    }

                    if (ReadProperty(DireccionCorrespondenciaIdProperty) == 0)
                    {
                        db.AddParameterWithValue(command, "en_dir_correspondencia", null);
                    }
                    else
                    {
                        db.AddParameterWithValue(command, "en_dir_correspondencia", ReadProperty(DireccionCorrespondenciaIdProperty));
                    }

                    // Type, number and gender go out as they are, with no zero-to-null mapping.
                    db.AddParameterWithValue(command, "en_tipo_identificacion", ReadProperty(TipoIdentificacionProperty));
                    db.AddParameterWithValue(command, "ec_identificacion", ReadProperty(IdentificacionProperty));
                    // Always "S" for this call.
                    db.AddParameterWithValue(command, "ec_principal", "S");

                    if (ReadProperty(EstadoCivilIdProperty) == 0)
                    {
                        db.AddParameterWithValue(command, "en_estado_civil", null);
                    }
                    else
                    {
                        db.AddParameterWithValue(command, "en_estado_civil", ReadProperty(EstadoCivilIdProperty));
                    }

                    if (ReadProperty(ProfesionPrincipalIdProperty) == 0)
                    {
                        db.AddParameterWithValue(command, "en_profesion_principal", null);
                    }
                    else
                    {
                        db.AddParameterWithValue(command, "en_profesion_principal", ReadProperty(ProfesionPrincipalIdProperty));
                    }

                    if (ReadProperty(ProfesionSecundariaIdProperty) == 0)
                    {
                        db.AddParameterWithValue(command, "en_profesion_secundaria", null);
                    }
                    else
                    {
                        db.AddParameterWithValue(command, "en_profesion_secundaria", ReadProperty(ProfesionSecundariaIdProperty));
                    }

                    db.AddParameterWithValue(command, "en_genero", ReadProperty(GeneroProperty));


                    if (ReadProperty(TipoSangreIdProperty) == 0)
                    {
                        db.AddParameterWithValue(command, "en_tipo_sangre", null);
                    }
                    else
                    {
                        db.AddParameterWithValue(command, "en_tipo_sangre", ReadProperty(TipoSangreIdProperty));
                    }

                    db.AddParameterWithValue(command, "ec_primer_nombre", ReadProperty(PrimerNombreProperty));
                    db.AddParameterWithValue(command, "ec_segundo_nombre", ReadProperty(SegundoNombreProperty));
                    db.AddParameterWithValue(command, "ec_primer_apellido", ReadProperty(PrimerApellidoProperty));
                    db.AddParameterWithValue(command, "ec_segundo_apellido", ReadProperty(SegundoApellidoProperty));
                    // The birth date goes out here without an explicit DbType, unlike in the
                    // update.
                    db.AddParameterWithValue(command, "ef_fecha_nacimiento", ReadProperty(FechaNacimientoProperty));

                    if (ReadProperty(IdPaisNacimientoIdProperty) == 0)
                    {
                        db.AddParameterWithValue(command, "en_pais_nacimiento", null);
                    }
                    else
                    {
                        db.AddParameterWithValue(command, "en_pais_nacimiento", ReadProperty(IdPaisNacimientoIdProperty));
                    }

                    if (ReadProperty(ProvinciaNacimientoIdProperty) == 0)
                    {
                        db.AddParameterWithValue(command, "en_provincia_nacimiento", null);
                    }
                    else
                    {
                        db.AddParameterWithValue(command, "en_provincia_nacimiento", ReadProperty(ProvinciaNacimientoIdProperty));
                    }

                    if (ReadProperty(CiudadNacimientoIdProperty) == 0)
                    {
                        db.AddParameterWithValue(command, "en_ciudad_nacimiento", null);
                    }
                    else
                    {
                        db.AddParameterWithValue(command, "en_ciudad_nacimiento", ReadProperty(CiudadNacimientoIdProperty));
                    }

                    if (ReadProperty(CantonNacimientoIdProperty) == 0)
                    {
                        db.AddParameterWithValue(command, "en_canton_nacimiento", null);
                    }
                    else
                    {
                        db.AddParameterWithValue(command, "en_canton_nacimiento", ReadProperty(CantonNacimientoIdProperty));
                    }

                    // A null or empty Residente is sent as "S", and any other text passes through.
                    db.AddParameterWithValue(command, "ec_residente", string.IsNullOrEmpty(ReadProperty(ResidenteProperty)) ? "S" : ReadProperty(ResidenteProperty));


                    if (ReadProperty(ViveConIdProperty) == 0)
                    {
                        db.AddParameterWithValue(command, "en_con_quien_vive", null);
                    }
                    else
                    {
                        db.AddParameterWithValue(command, "en_con_quien_vive", ReadProperty(ViveConIdProperty));
                    }

                    if (ReadProperty(DiscapacidadIdProperty) == 0)
                    {
                        db.AddParameterWithValue(command, "en_discapacidad", null);
                    }
                    else
                    {
                        db.AddParameterWithValue(command, "en_discapacidad", ReadProperty(DiscapacidadIdProperty));
                    }

                 
                    // The percentage and LibretaMilitar go out as they are, with no zero or empty
                    // check.
                    db.AddParameterWithValue(command, "en_discapacidad_porcentaje", ReadProperty(PorcentajeDiscapacidadProperty));
                    db.AddParameterWithValue(command, "ec_libreta_militar", ReadProperty(LibretaMilitarProperty));
                    // The session id is fixed at 1 for this call.
                    db.AddParameterWithValue(command, "en_sesion_id", 1);
                    // This output parameter is read back once the procedure has run.
                    db.AddParameter(command, "sn_id", System.Data.DbType.Int32, System.Data.ParameterDirection.Output);
                    db.ExecuteNonQuery(command);
                    // Puts the open database into CSLA's LocalContext before the children are
                    // saved, so their data access can find this same database inside the
                    // transaction.
                    ApplicationContext.LocalContext["Database"] = db;
                    // The key from sn_id is stored with LoadProperty, so setting it does not mark
                    // the object dirty. It has to be in place before UpdateChildren, which hands
                    // this object to each child.
                    LoadProperty(IdProperty, Convert.ToInt32(db.GetOutputParameterValue(command, "sn_id").ToString()));
                    // Saves the child lists the field manager holds. A list that was never read
                    // was never loaded, so it is not part of this save.
                    FieldManager.UpdateChildren(this);
                }
            }
        }

        /// <summary>
        /// Updates in the database all changes made to the <see cref="PersonaImplementacion"/> object.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_Update()
        {
            // Runs in its own TransactionScope, as the insert does.
            using (var db = DatabaseFactory.CreateDatabase())
            {
                using (var command = db.CreateSPCommand(""))
                {
                    // Unlike the insert, the update sends the ids as they are, zeros included, and
                    // leaves out the identification, its type and the address ids.
                    db.AddParameterWithValue(command, "en_id", ReadProperty(PersonaImplementacion.IdProperty));
                    db.AddParameterWithValue(command, "en_idtipoente", ReadProperty(TipoIdProperty));
                    db.AddParameterWithValue(command, "en_idnacionalidad", ReadProperty(NacionalidadIdProperty));
                    db.AddParameterWithValue(command, "en_idestadocivil", ReadProperty(EstadoCivilIdProperty));
                    db.AddParameterWithValue(command, "en_idprofesionprincipal", ReadProperty(ProfesionPrincipalIdProperty));
                    db.AddParameterWithValue(command, "en_idprofesionsecundaria", ReadProperty(ProfesionSecundariaIdProperty));
                    db.AddParameterWithValue(command, "en_idgenero", ReadProperty(GeneroProperty));
                    db.AddParameterWithValue(command, "en_idtiposangre", ReadProperty(TipoSangreIdProperty));
                    db.AddParameterWithValue(command, "ec_primernombre", ReadProperty(PrimerNombreProperty));
                    db.AddParameterWithValue(command, "ec_segundonombre", ReadProperty(SegundoNombreProperty));
                    db.AddParameterWithValue(command, "ec_primerapellido", ReadProperty(PrimerApellidoProperty));
                    db.AddParameterWithValue(command, "ec_segundoapellido", ReadProperty(SegundoApellidoProperty));
                    // This overload also declares DbType.Date for the birth date.
                    db.AddParameterWithValue(command, "ef_echanacimiento",System.Data.DbType.Date, ReadProperty(FechaNacimientoProperty));
                    db.AddParameterWithValue(command, "ec_residente", ReadProperty(ResidenteProperty));
                    db.AddParameterWithValue(command, "en_conquienvive", ReadProperty(ViveConIdProperty));
                    db.AddParameterWithValue(command, "en_discapacidadporcentaje", ReadProperty(PorcentajeDiscapacidadProperty));
                    db.AddParameterWithValue(command, "ec_libretamilitar", ReadProperty(LibretaMilitarProperty));
                    

                    // After the procedure runs, the database goes into LocalContext and then the
                    // children are saved, in the same order as in the insert.
                    db.ExecuteNonQuery(command);
                    ApplicationContext.LocalContext["Database"] = db;
                    FieldManager.UpdateChildren(this);
                }
            }
        }

        /// <summary>
        /// Self deletes the <see cref="PersonaImplementacion"/> object from database.
        /// </summary>
        [Transactional(TransactionalTypes.TransactionScope)]
        protected override void DataPortal_DeleteSelf()
        {
            // Builds criteria from the current Id and deletes through the same method a
            // criteria-based delete would use.
            DataPortal_Delete(new SingleCriteria<PersonaImplementacion, int>(ReadProperty(IdProperty)));
        }

        /// <summary>
        /// Deletes the <see cref="PersonaImplementacion"/> object from database.
        /// </summary>
        /// <param name="criteria">The delete criteria.</param>
        [Transactional(TransactionalTypes.TransactionScope)]
        private void DataPortal_Delete(SingleCriteria<PersonaImplementacion, int> criteria)
        {
            // Called directly from DataPortal_DeleteSelf, so it runs inside that method's
            // transaction.
            using (var db = DatabaseFactory.CreateDatabase())
            {
                using (var command = db.CreateSPCommand("PKG_SGA_ESTUDIANTE.PRC_ELI_ESTUDIANTE"))
                {

                    // Only the key is sent.
                    db.AddParameterWithValue(command, "en_id", criteria.Value);
                    
                    db.ExecuteNonQuery(command);
                    ApplicationContext.LocalContext["Database"] = db;
                    // As in the insert and update, the database is published in LocalContext
                    // first, and then the loaded child lists are handed this object.
                    FieldManager.UpdateChildren(this);
                }
            }
        }

        #endregion

        #endregion

    }
}
