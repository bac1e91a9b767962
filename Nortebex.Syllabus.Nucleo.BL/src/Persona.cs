/*
 * Editable CSLA root object for a person, holding identification, names, birth place, personal
 * data and six child collections, with rules declared as attributes on properties and as rule
 * methods registered in AddBusinessRules. Managed properties are read and written through
 * GetProperty and SetProperty on registered PropertyInfo fields, which is how CSLA tracks changes
 * and runs each property's rules. Child collections load on first read, from their New factory for
 * a new person or from their Get factory by Id otherwise. Handlers attached in Initialize and
 * OnDeserialized re-run the collection and identification rules when children or properties
 * change. Instances come from the static factory methods, which go through the data portal except
 * NewPersona(Guid).
 */
using System;
using System.Linq;
using Csla;
using Csla.Security;
using Csla.Serialization;
using Csla.Validation;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using System.Reflection;
using System.Linq.Expressions;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Persona (editable root object).<br/>
    /// This is a generated base class of <see cref="Persona"/> business object.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=Persona;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public partial class Persona : SyEditableRootSharedBase<Persona>, IVersionable
    {
        #region Variable Declaration

        #region Persona Database Properties

        #region TipoIdentificacion

        /// <summary>
        /// The lambda, not the field name, fixes the registered property name. Its rules are
        /// GetTipoIdentificacion plus the attributes below, and checking them also re-checks
        /// Identificacion through the dependency added in AddBusinessRules.
        /// </summary>
        private static PropertyInfo<int> TipoIdentificacionProperty =
            RegisterProperty<int>(p => p.TipoIdentificacion);

        [IdentificadorEnteroValido]
        [Requerido]
        public int TipoIdentificacion
        {
            get { return GetProperty(TipoIdentificacionProperty); }
            // SetProperty marks the object dirty when the value changes and runs this property's
            // rules, and through the dependency those of Identificacion too.
            set { SetProperty(TipoIdentificacionProperty, value); }
        }

        #endregion

        /// <summary>
        /// Plain auto-property, not registered: setting it goes through no SetProperty, so it
        /// raises no change notification, does not mark the object dirty and runs no rules.
        /// </summary>
        public string Trabaja { get; set; }

        #region Identificacion

        private static PropertyInfo<string> IdentificacionProperty =
            RegisterProperty<string>(p => p.Identificacion);

        /// <summary>
        /// Accepts letters, digits, comma, dot, underscore, ñ, Ñ and hyphen, up to 20 characters;
        /// for example 0912345678 passes, while AB 123 fails on the space. The regex alone accepts
        /// an empty string, so Requerido is what rejects it.
        /// </summary>
        [Requerido]
        [MaximaLongitudCadena(20)]
        [ExpresionRegular(@"^[a-zA-Z0-9,._ñÑ-]*$")]
        public string Identificacion
        {
            get { return GetProperty(IdentificacionProperty); }
            // Assignment only takes effect while the object is new; once saved or fetched, setting
            // a different value is silently ignored with no exception. ExisteIdentificacion relies
            // on this by checking duplicates only for new persons.
            set { if (IsNew) { SetProperty(IdentificacionProperty, value); } }
        }
        #endregion

        #region IdentificacionPrincipal

        private static PropertyInfo<bool> IdentificacionPrincipalProperty =
            RegisterProperty<bool>(p => p.IdentificacionPrincipal);

        public bool IdentificacionPrincipal
        {
            get { return GetProperty(IdentificacionPrincipalProperty); }
            set { SetProperty(IdentificacionPrincipalProperty, value); }
        }
        #endregion

        #region TipoId

        private static PropertyInfo<int> TipoIdProperty =
            RegisterProperty<int>(p => p.TipoId);

        /// <summary>
        /// Required but, unlike TipoIdentificacion and NacionalidadId, carries no
        /// IdentificadorEnteroValido attribute.
        /// </summary>
        [Requerido]
        public int TipoId
        {
            get { return GetProperty(TipoIdProperty); }
            set { SetProperty(TipoIdProperty, value); }
        }
        #endregion

        #region NacionalidadId

        private static PropertyInfo<int> NacionalidadIdProperty =
            RegisterProperty<int>(p => p.NacionalidadId);

        [IdentificadorEnteroValido]
        [Requerido]
        public int NacionalidadId
        {
            get { return GetProperty(NacionalidadIdProperty); }
            set { SetProperty(NacionalidadIdProperty, value); }
        }
        #endregion

        /// <summary>
        /// Propiedad que devuelve el Nombre de la persona, la debe usar el programador 
        /// en los formularios como etiqueta, no puede grabarse
        /// </summary>
        public string NombreCompleto
        {
            get
            {
                // Built on each read from the four name parts joined by single spaces;
                // string.Format writes a null part as empty, so with no SegundoNombre the result
                // is the first name, two spaces, then the surnames. Nothing stores it.
                return string.Format("{0} {1} {2} {3}", PrimerNombre, SegundoNombre, PrimerApellido, SegundoApellido);
            }
        }

        /// <summary>
        /// Propiedad Versión, se usará para manejo de concurrencia optimista
        /// se recupera la cur_versión y se compara con la cur_versión actual (debe ser la misma),
        /// se publica en el repositorio (actualizaciones) si es la misma cur_versión 
        /// y rowCount = 1 es exitoso.
        /// </summary>
        #region VersionRegistro

        private static PropertyInfo<int> VersionRegistroProperty =
            RegisterProperty<int>(p => p.VersionRegistro);

        public int VersionRegistro
        {
            get { return GetProperty(VersionRegistroProperty); }
            set { SetProperty(VersionRegistroProperty, value); }
        }
        #endregion

        #region Child Collection Declarations

        #region Direcciones

        /// <summary>
        /// Registered by lambda as Direcciones with no friendly name, unlike Telefonos and Correos;
        /// ListaNoVacia is declared on the property below.
        /// </summary>
        private static PropertyInfo<PersonaDireccions> DireccionesProperty = RegisterProperty<PersonaDireccions>(p => p.Direcciones);

        /// <summary>
        /// Gets the Direcciones.
        /// </summary>
        /// <value>The Direcciones.</value>
        [ListaNoVacia]
        public PersonaDireccions Direcciones
        {
            get
            {
                // Lazy load: the first read creates or fetches the collection, and LoadProperty
                // stores it without marking the object dirty or running rules. For an existing
                // person this first read is a fetch by Id, so it uses whatever Id holds at that
                // moment.
                if (!(FieldManager.FieldExists(DireccionesProperty)))
                {
                    LoadProperty(DireccionesProperty, IsNew ?
                                PersonaDireccions.NewPersonaDirecciones() : PersonaDireccions.GetPersonaDirecciones(this.Id));
                }
                // Later reads return the same stored collection until the internal setter replaces
                // it.
                return GetProperty(DireccionesProperty);
            }
            internal set
            {
                // Internal so only this assembly can replace the whole list; SetProperty marks the
                // object dirty and runs the property's rules, unlike the lazy LoadProperty above.
                SetProperty(DireccionesProperty, value);
            }
        }

        #endregion

        #region Telefonos

        /// <summary>
        /// Same lazy pattern as Direcciones; Textos.Telefonos is the friendly name shown in this
        /// property's rule messages.
        /// </summary>
        private static PropertyInfo<PersonaTelefonos> TelefonosProperty =
            RegisterProperty<PersonaTelefonos>(p => p.Telefonos,
            Nortebex.Syllabus.Recursos.BL.Textos.Telefonos);

        /// <summary>
        /// Gets the Telefonos.
        /// </summary>
        /// <value>The Telefonos.</value>
        [ListaNoVacia]
        public PersonaTelefonos Telefonos
        {
            get
            {
                if (!(FieldManager.FieldExists(TelefonosProperty)))
                {
                    LoadProperty(TelefonosProperty, IsNew ?
                                PersonaTelefonos.NewPersonaTelefonos() : PersonaTelefonos.GetPersonaTelefonos(this.Id));
                }
                return GetProperty(TelefonosProperty);
            }
            internal set
            {
                SetProperty(TelefonosProperty, value);
            }
        }

        #endregion

        #region Correos

        /// <summary>
        /// Same lazy pattern; CorreosValidacion is attached to this property and re-checked on any
        /// child change.
        /// </summary>
        private static PropertyInfo<PersonaCorreos> CorreosProperty = RegisterProperty<PersonaCorreos>(p => p.Correos, "Correos");


        /// <summary>
        /// Gets the Correos.
        /// </summary>
        /// <value>The Correos.</value>
        [ListaNoVacia]
        public PersonaCorreos Correos
        {
            get
            {
                if (!(FieldManager.FieldExists(CorreosProperty)))
                {
                    LoadProperty(CorreosProperty, IsNew ?
                                PersonaCorreos.NewPersonaCorreos() : PersonaCorreos.GetPersonaCorreos(this.Id));
                }
                return GetProperty(CorreosProperty);
            }
            internal set
            {
                SetProperty(CorreosProperty, value);
            }
        }

        #endregion

        #region InformacionLaborals

        /// <summary>
        /// Same lazy pattern, but with no ListaNoVacia attribute and not among the collections
        /// re-checked in Cambia_ChildChanged.
        /// </summary>
        private static PropertyInfo<PersonaInformacionLaborals> InformacionLaboralsProperty =
            RegisterProperty<PersonaInformacionLaborals>(p => p.InformacionLaborals, "Informacion Laborals");


        /// <summary>
        /// Gets the Informacion Laborals.
        /// </summary>
        /// <value>The Informacion Laborals.</value>
        public PersonaInformacionLaborals InformacionLaborals
        {
            get
            {
                if (!(FieldManager.FieldExists(InformacionLaboralsProperty)))
                {
                    LoadProperty(InformacionLaboralsProperty, IsNew ?
                                PersonaInformacionLaborals.NewPersonaInformacionLaborals() :
                                PersonaInformacionLaborals.GetPersonaInformacionLaborals(this.Id));
                }
                return GetProperty(InformacionLaboralsProperty);
            }
            internal set
            {
                SetProperty(InformacionLaboralsProperty, value);
            }
        }

        #endregion

        #region FormacionAcademicas

        /// <summary>
        /// Same lazy pattern; FormacionAcademicaValidacion reads Count on this collection, which
        /// triggers the load if it has not happened yet.
        /// </summary>
        private static PropertyInfo<PersonaFormacionAcademicas> FormacionAcademicasProperty =
            RegisterProperty<PersonaFormacionAcademicas>(p => p.FormacionAcademicas,
            Nortebex.Syllabus.Recursos.BL.Textos.FormacionAcademica);

        /// <summary>
        /// Gets the Formacion Academicas.
        /// </summary>
        /// <value>The Formacion Academicas.</value>
        public PersonaFormacionAcademicas FormacionAcademicas
        {
            get
            {
                if (!(FieldManager.FieldExists(FormacionAcademicasProperty)))
                {
                    LoadProperty(FormacionAcademicasProperty, IsNew ?
                                PersonaFormacionAcademicas.NewPersonaFormacionAcademicas() :
                                PersonaFormacionAcademicas.GetPersonaFormacionAcademicas(this.Id));
                }
                return GetProperty(FormacionAcademicasProperty);
            }
            internal set
            {
                SetProperty(FormacionAcademicasProperty, value);
            }
        }

        #endregion

        #region ViveCons

        /// <summary>
        /// Same lazy pattern; the friendly name Textos.ViveCon is shared with ViveConIdProperty.
        /// </summary>
        private static PropertyInfo<PersonaViveCons> ViveConsProperty =
            RegisterProperty<PersonaViveCons>(p => p.ViveCons, Nortebex.Syllabus.Recursos.BL.Textos.ViveCon);

        /// <summary>
        /// Gets the Vive Cons.
        /// </summary>
        /// <value>The Vive Cons.</value>
        public PersonaViveCons ViveCons
        {
            get
            {
                if (!(FieldManager.FieldExists(ViveConsProperty)))
                {
                    LoadProperty(ViveConsProperty, IsNew ?
                                PersonaViveCons.NewPersonaViveCons() : PersonaViveCons.GetPersonaViveCons(this.Id));
                }
                return GetProperty(ViveConsProperty);
            }
            internal set
            {
                SetProperty(ViveConsProperty, value);
            }
        }

        #endregion

        #endregion

        #region EstadoCivilId

        /// <summary>
        /// No validation attributes; the friendly name Textos.EstadoCivil labels this property in
        /// rule messages.
        /// </summary>
        private static PropertyInfo<int> EstadoCivilIdProperty =
            RegisterProperty<int>(p => p.EstadoCivilId, Nortebex.Syllabus.Recursos.BL.Textos.EstadoCivil);

        public int EstadoCivilId
        {
            get { return GetProperty(EstadoCivilIdProperty); }
            set { SetProperty(EstadoCivilIdProperty, value); }
        }
        #endregion

        #region Genero

        private static PropertyInfo<int> GeneroProperty =
            RegisterProperty<int>(p => p.Genero);

        [IdentificadorEnteroValido]
        [Requerido]
        public int Genero
        {
            get { return GetProperty(GeneroProperty); }
            set { SetProperty(GeneroProperty, value); }
        }
        #endregion

        #region TipoSangreId

        private static PropertyInfo<int> TipoSangreIdProperty =
            RegisterProperty<int>(p => p.TipoSangreId, Nortebex.Syllabus.Recursos.BL.Textos.TipoSangre);

        [IdentificadorEnteroValido]
        public int TipoSangreId
        {
            get { return GetProperty(TipoSangreIdProperty); }
            set { SetProperty(TipoSangreIdProperty, value); }
        }
        #endregion

        #region PrimerNombre

        private static PropertyInfo<string> PrimerNombreProperty =
            RegisterProperty<string>(p => p.PrimerNombre);

        [PrimerNombrePersona]
        [Requerido]
        public string PrimerNombre
        {
            get { return GetProperty(PrimerNombreProperty); }
            set { SetProperty(PrimerNombreProperty, value); }
        }
        #endregion

        #region SegundoNombre

        private static PropertyInfo<string> SegundoNombreProperty =
            RegisterProperty<string>(p => p.SegundoNombre);

        [SegundoNombrePersona]
        public string SegundoNombre
        {
            get { return GetProperty(SegundoNombreProperty); }
            set { SetProperty(SegundoNombreProperty, value); }
        }
        #endregion

        #region PrimerApellido

        private static PropertyInfo<string> PrimerApellidoProperty =
            RegisterProperty<string>(p => p.PrimerApellido);

        [PrimerApellidoPersona]
        [Requerido]
        public string PrimerApellido
        {
            get { return GetProperty(PrimerApellidoProperty); }
            set { SetProperty(PrimerApellidoProperty, value); }
        }
        #endregion

        #region SegundoApellido

        private static PropertyInfo<string> SegundoApellidoProperty =
            RegisterProperty<string>(p => p.SegundoApellido);

        [SegundoApellidoPersona]
        public string SegundoApellido
        {
            get { return GetProperty(SegundoApellidoProperty); }
            set { SetProperty(SegundoApellidoProperty, value); }
        }
        #endregion

        #region FechaNacimiento

        private static PropertyInfo<DateTime> FechaNacimientoProperty =
            RegisterProperty<DateTime>(p => p.FechaNacimiento);

        [Requerido]
        public DateTime FechaNacimiento
        {
            get { return GetProperty(FechaNacimientoProperty); }
            set { SetProperty(FechaNacimientoProperty, value); }
        }
        #endregion

        #region PaisNacimientoId

        /// <summary>
        /// The field is named IdPaisNacimientoIdProperty, but the lambda registers it as
        /// PaisNacimientoId, with friendly name Pais Nacimiento for messages.
        /// </summary>
        private static PropertyInfo<int> IdPaisNacimientoIdProperty =
            RegisterProperty<int>(p => p.PaisNacimientoId, "Pais Nacimiento");

        public int PaisNacimientoId
        {
            get { return GetProperty(IdPaisNacimientoIdProperty); }
            set { SetProperty(IdPaisNacimientoIdProperty, value); }
        }
        #endregion

        #region ProvinciaNacimientoId

        private static PropertyInfo<int> ProvinciaNacimientoIdProperty =
            RegisterProperty<int>(p => p.ProvinciaNacimientoId, Nortebex.Syllabus.Recursos.BL.Textos.Provincia);

        public int ProvinciaNacimientoId
        {
            get { return GetProperty(ProvinciaNacimientoIdProperty); }
            set { SetProperty(ProvinciaNacimientoIdProperty, value); }
        }
        #endregion

        #region CantonNacimientoId

        private static PropertyInfo<int> CantonNacimientoIdProperty =
            RegisterProperty<int>(p => p.CantonNacimientoId, "Canton Nacimiento");

        public int CantonNacimientoId
        {
            get { return GetProperty(CantonNacimientoIdProperty); }
            set { SetProperty(CantonNacimientoIdProperty, value); }
        }
        #endregion

        #region ParroquiaNacimientoId

        private static PropertyInfo<int> ParroquiaNacimientoIdProperty =
            RegisterProperty<int>(p => p.ParroquiaNacimientoId, "Parroquia Nacimiento");

        public int ParroquiaNacimientoId
        {
            get { return GetProperty(ParroquiaNacimientoIdProperty); }
            set { SetProperty(ParroquiaNacimientoIdProperty, value); }
        }
        #endregion

        #region Residente

        private static PropertyInfo<bool> ResidenteProperty =
            RegisterProperty<bool>(p => p.Residente);

        public bool Residente
        {
            get { return GetProperty(ResidenteProperty); }
            set { SetProperty(ResidenteProperty, value); }
        }
        #endregion

        #region ViveConId

        private static PropertyInfo<int> ViveConIdProperty =
            RegisterProperty<int>(p => p.ViveConId, Nortebex.Syllabus.Recursos.BL.Textos.ViveCon);

        /// <summary>
        /// A single managed int, separate from the ViveCons collection; none of the collection
        /// rules in this class read it.
        /// </summary>
        public int ViveConId
        {
            get { return GetProperty(ViveConIdProperty); }
            set { SetProperty(ViveConIdProperty, value); }
        }
        #endregion

        #region DiscapacidadId

        private static PropertyInfo<int> DiscapacidadIdProperty =
            RegisterProperty<int>(p => p.DiscapacidadId, Nortebex.Syllabus.Recursos.BL.Textos.Discapacidad);

        [IdentificadorEnteroValido]
        public int DiscapacidadId
        {
            get { return GetProperty(DiscapacidadIdProperty); }
            set { SetProperty(DiscapacidadIdProperty, value); }
        }
        #endregion

        #region PorcentajeDiscapacidad

        /// <summary>
        /// Friendly name given as a literal rather than taken from Textos.
        /// </summary>
        private static PropertyInfo<int> PorcentajeDiscapacidadProperty =
            RegisterProperty<int>(p => p.PorcentajeDiscapacidad, "Porcentaje Discapacidad");

        public int PorcentajeDiscapacidad
        {
            get { return GetProperty(PorcentajeDiscapacidadProperty); }
            set { SetProperty(PorcentajeDiscapacidadProperty, value); }
        }
        #endregion

        #region LibretaMilitar

        private static PropertyInfo<string> LibretaMilitarProperty =
            RegisterProperty<string>(p => p.LibretaMilitar, Nortebex.Syllabus.Recursos.BL.Textos.LibretaMilitar);

        public string LibretaMilitar
        {
            get { return GetProperty(LibretaMilitarProperty); }
            set { SetProperty(LibretaMilitarProperty, value); }
        }
        #endregion

        #region  TipoIdentificacionCodigo
        /// <summary>
        /// Not a managed property: it raises no notification and triggers no rule check when set,
        /// so ValidarOperaciones sees a new value only the next time Identificacion's rules run.
        /// The internal setter leaves filling it to code in this assembly.
        /// </summary>
        public string TipoIdentificacionCodigo { get; internal set; }
        #endregion

        #region CarnetNro  
        private static PropertyInfo<string> CarnetNroProperty = RegisterProperty<string>(p => p.CarnetNro);

        [DescripcionEntidad]
        public string CarnetNro
        {
            get { return GetProperty(CarnetNroProperty); }
            set { SetProperty(CarnetNroProperty, value); }
        }
        #endregion

        #endregion

        #endregion

        #region Business Methods

        /// <summary>
        /// Permite init de variables en caso de new o clone
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // Only ChildChanged is hooked here; PropertyChanged is hooked in OnDeserialized.
            base.ChildChanged += new EventHandler<Csla.Core.ChildChangedEventArgs>(
                Cambia_ChildChanged);

        }

        /// <summary>
        /// Estados programados en que se actualiza código, cuando se recuepar de una búsqueda
        /// </summary>
        /// <param name="context"></param>
        protected override void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            // base.OnDeserialized runs first, then both handlers are attached to the restored
            // copy, so an object returned by the data portal re-checks Identificacion on any
            // property change and the collection rules on any child change.
            base.OnDeserialized(context);
            base.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(
                Persona_PropertyChanged);
            base.ChildChanged += new EventHandler<Csla.Core.ChildChangedEventArgs>(
                Cambia_ChildChanged);

        }

        private void Persona_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Fires for every property, not only identification fields; for a new person this
            // includes ExisteIdentificacion, which runs IdentificacionExisteCmd on each change.
            ValidationRules.CheckRules(IdentificacionProperty);
        }

        private void Cambia_ChildChanged(object sender, Csla.Core.ChildChangedEventArgs e)
        {
            // A change inside any one child collection re-checks all five listed collections,
            // since the handler does not inspect which child raised it.
            ValidationRules.CheckRules(CorreosProperty);
            ValidationRules.CheckRules(DireccionesProperty);
            ValidationRules.CheckRules(TelefonosProperty);
            ValidationRules.CheckRules(ViveConsProperty);
            ValidationRules.CheckRules(FormacionAcademicasProperty);
        }
        #endregion

        #region Reglas Validaciones del negocio

        /// <summary>
        /// Add Business Rules
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // Base rules are added first; Identificacion then gets two rule methods, the
            // type-specific format check and the duplicate check.
            ValidationRules.AddRule<Persona>(GetTipoIdentificacion, TipoIdentificacionProperty);
            ValidationRules.AddRule<Persona>(ValidarOperaciones, IdentificacionProperty);
            ValidationRules.AddRule<Persona>(ExisteIdentificacion, IdentificacionProperty);
            // One-way dependency: checking TipoIdentificacion also re-checks Identificacion, but
            // not the reverse, since the last argument is false.
            ValidationRules.AddDependentProperty(TipoIdentificacionProperty, IdentificacionProperty, false);
            ValidationRules.AddRule<Persona>(CorreosValidacion, CorreosProperty);
        }

        /// <summary>
        /// New persons always pass; for an existing one the loop stops at the first address with
        /// any location id below 1 or a Barrio equal to string.Empty, e.g. ProvinciaId 0 fails with
        /// DatosIncompletos. Reading Direcciones here loads the collection if needed.
        /// </summary>
        private static bool DireccionesValidacion<T>(T target, RuleArgs e)
            where T : Persona
        {
            if (!target.IsNew)
            {
                foreach (var x in target.Direcciones)
                {
                    if (x.PaisId < 1)
                    {
                        e.Description = Mensajes.DatosIncompletos;
                        return false;
                    }
                    if (x.ProvinciaId < 1)
                    {
                        e.Description = Mensajes.DatosIncompletos;
                        return false;
                    }
                    if (x.CantonId < 1)
                    {
                        e.Description = Mensajes.DatosIncompletos;
                        return false;
                    }
                    if (x.ParroquiaId < 1)
                    {
                        e.Description = Mensajes.DatosIncompletos;
                        return false;
                    }
                    if (x.Barrio == string.Empty)
                    {
                        e.Description = Mensajes.DatosIncompletos;
                        return false;
                    }
                }

                return true;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Passes for new persons; an existing person with no ViveCons entries fails with
        /// ListaNoVacia. Reading Count loads the collection on first use.
        /// </summary>
        private static bool ViveConsValidacion<T>(T target, RuleArgs e)
            where T : Persona
        {
            if (!target.IsNew)
            {
                if (target.ViveCons.Count < 1)
                {
                    e.Description = Mensajes.ListaNoVacia;
                    return false;
                }

                return true;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Same shape as ViveConsValidacion, applied to FormacionAcademicas: zero entries on an
        /// existing person fail.
        /// </summary>
        private static bool FormacionAcademicaValidacion<T>(T target, RuleArgs e)
            where T : Persona
        {
            if (!target.IsNew)
            {
                if (target.FormacionAcademicas.Count < 1)
                {
                    e.Description = Mensajes.ListaNoVacia;
                    return false;
                }

                return true;
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// Solo un correo Principal.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private static bool CorreosValidacion<T>(T target, RuleArgs e)
            where T : Persona
        {
            // The catalog is read on every rule run; ObtenerItem looks up the entry by its code
            // PRINCIPAL, and its Id is what each CorreoTipo is compared against.
            var tipoPrincipal = TipoCorreoLookup.GetTipoCorreoLookup().ObtenerItem("PRINCIPAL");

            var x = target.Correos.Count(n => n.CorreoTipo == tipoPrincipal.Id);

            // Zero or one principal email passes; for example three emails of which two have the
            // principal type give x = 2 and the rule fails with CorreoPrincipalUnico.
            if (x > 1)
            {
                e.Description = Nortebex.Syllabus.Recursos.BL.Mensajes.CorreoPrincipalUnico;
                return false;
            }

            return true;
        }

        private static bool ValidarOperaciones<T>(T target, RuleArgs e)
            where T : Persona
        {
            bool respuesta = false;
            // If either the type code or the number is null or empty, the rule fails straight away
            // and no description is set; for example a new person with Identificacion typed but
            // TipoIdentificacionCodigo never filled stays broken.
            if (!(string.IsNullOrEmpty(target.TipoIdentificacionCodigo) || string.IsNullOrEmpty(target.Identificacion)))
            {
                ValidadorIdentificacion responsabilidadesValidadorIdentificacion = new ValidadorIdentificacion();
                // ValidadorIdentificacion returns a response whose resulado becomes the rule
                // outcome; its mensaje is copied only when resulado is false.
                var resultadoValidacion = responsabilidadesValidadorIdentificacion.ValidaIdentificacion(target.TipoIdentificacionCodigo, target.Identificacion);
                if (resultadoValidacion.resulado == false)
                {
                    e.Description = resultadoValidacion.mensaje;
                }
                return resultadoValidacion.resulado;
            }
            else
            { return respuesta; }
        }

        private static bool ExisteIdentificacion<T>(T target, RuleArgs e)
            where T : Persona
        {
            if (target.IsNew)
            {
                // ReadProperty reads the stored value without the authorization check GetProperty
                // applies. Only new persons are checked, because the setter ignores changes to
                // Identificacion afterwards; a true result from the command fails the rule with
                // IdentificacionYaExiste.
                bool resultado = IdentificacionExisteCmd.Execute(target.ReadProperty(IdentificacionProperty));
                if (resultado)
                {
                    e.Description = Textos.IdentificacionYaExiste;
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="Persona"/> object.
        /// </summary>
        /// <returns>A reference to the created <see cref="Persona"/> object.</returns>
        public static Persona NewPersona()
        {
            // DataPortal.Create routes to the object factory named in the ObjectFactory attribute,
            // which builds the new instance.
            return DataPortal.Create<Persona>();
        }

        /// <summary>
        /// Factory method. creates a new <see cref="Persona" /> object with generated id.
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public static Persona NewPersona(Guid guid)
        {
            // Calls the private constructor directly instead of DataPortal.Create, so no
            // data-portal create step runs for this instance.
            return new Persona();
        }


        /// <summary>
        /// Factory method. Loads a <see cref="Persona"/> object, based on the Id.
        /// </summary>
        /// <param name="id">The Id parameter of the Persona to fetch.</param>
        /// <returns>A reference to the fetched <see cref="Persona"/> object.</returns>
        public static Persona GetPersona(int id)
        {
            // The criteria carries the single int id to the object factory.
            return DataPortal.Fetch<Persona>(new SingleCriteria<Persona, int>(id));
        }

        /// <summary>
        /// Factory method. Deletes a <see cref="Persona"/> object, based on the Id.
        /// </summary>
        /// <param name="id">The Id of the Persona to delete.</param>
        public static void DeletePersona(int id)
        {
            // Deletes by id through the data portal; this method itself creates no Persona
            // instance.
            DataPortal.Delete(new SingleCriteria<Persona, int>(id));
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private Persona()
        {
            /* Force use of Factory Methods */
        }
        #endregion
    }
}
