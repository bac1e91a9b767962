#pragma warning disable 1591

namespace Nortebex.Syllabus.Nucleo.BL
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.DataAnnotations;
	using Nortebex.Syllabus.Framework;
	using Nortebex.Syllabus.Recursos.BL;
    
#if !SILVERLIGHT
	using System.Data.SqlClient;
	using System.Linq;
#endif
	using Nortebex.Syllabus.Framework.Csla.Base;
	using Nortebex.Syllabus.Framework.Validations;
	using Csla;
	using Csla.Data;
	using Csla.Validation;

	[Serializable]
	[Csla.Server.ObjectFactory("Object=Estudiante;Assembly=Nortebex.Syllabus.Nucleo.BL")]
	public partial class Estudiante : SyEditableRootSharedBase<Estudiante>, IVersionable
	{

		#region Atributos

		#region Propiedades del Ente
		private static PropertyInfo<int> TipoIdentificacionProperty = RegisterProperty<int>(p => p.TipoIdentificacion);
		private static PropertyInfo<string> IdentificacionProperty = RegisterProperty<string>(p => p.Identificacion);
		private static PropertyInfo<bool> IdentificacionPrincipalProperty = RegisterProperty<bool>(p => p.IdentificacionPrincipal);
		private static PropertyInfo<int> TipoIdProperty = RegisterProperty<int>(p => p.TipoId);
		private static PropertyInfo<int> NacionalidadIdProperty = RegisterProperty<int>(p => p.NacionalidadId);
		#endregion
		#region Propiedades del Persona
		private static PropertyInfo<int> TipoRolProperty = RegisterProperty<int>(p => p.TipoRol);
		private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(p => p.VersionRegistro);
		private static PropertyInfo<PersonaDireccions> DireccionesProperty = RegisterProperty<PersonaDireccions>(p => p.Direcciones);
		private static PropertyInfo<PersonaTelefonos> TelefonosProperty = RegisterProperty<PersonaTelefonos>(p => p.Telefonos);
		private static PropertyInfo<PersonaCorreos> CorreosProperty = RegisterProperty<PersonaCorreos>(p => p.Correos);
		private static PropertyInfo<PersonaInformacionLaborals> InformacionLaboralsProperty = RegisterProperty<PersonaInformacionLaborals>(p => p.InformacionLaborals);
		private static PropertyInfo<PersonaFormacionAcademicas> FormacionAcademicasProperty = RegisterProperty<PersonaFormacionAcademicas>(p => p.FormacionAcademicas);
		#endregion
		#region Propiedades del Estudiante
		private static PropertyInfo<EstudianteFormaFinanciamientos> FormaFinanciamientosProperty = RegisterProperty<EstudianteFormaFinanciamientos>(p => p.FormaFinanciamientos);
		private static PropertyInfo<PersonaViveCons> ViveConsProperty = RegisterProperty<PersonaViveCons>(p => p.ViveCons);
		private static PropertyInfo<int> EstadoCivilIdProperty = RegisterProperty<int>(p => p.EstadoCivilId);
		private static PropertyInfo<int> GeneroProperty = RegisterProperty<int>(p => p.Genero);
		private static PropertyInfo<int> TipoSangreIdProperty = RegisterProperty<int>(p => p.TipoSangreId);
		private static PropertyInfo<string> PrimerNombreProperty = RegisterProperty<string>(p => p.PrimerNombre);
		private static PropertyInfo<string> SegundoNombreProperty = RegisterProperty<string>(p => p.SegundoNombre);
		private static PropertyInfo<string> PrimerApellidoProperty = RegisterProperty<string>(p => p.PrimerApellido);
		private static PropertyInfo<string> SegundoApellidoProperty = RegisterProperty<string>(p => p.SegundoApellido);
		private static PropertyInfo<System.DateTime> FechaNacimientoProperty = RegisterProperty<System.DateTime>(p => p.FechaNacimiento);
		private static PropertyInfo<int> IdPaisNacimientoIdProperty = RegisterProperty<int>(p => p.PaisNacimientoId);
		private static PropertyInfo<int> ProvinciaNacimientoIdProperty = RegisterProperty<int>(p => p.ProvinciaNacimientoId);
		private static PropertyInfo<int> CantonNacimientoIdProperty = RegisterProperty<int>(p => p.CantonNacimientoId);
		private static PropertyInfo<int> ParroquiaNacimientoIdProperty = RegisterProperty<int>(p => p.ParroquiaNacimientoId);
		private static PropertyInfo<int> EtniaIdProperty = RegisterProperty<int>(p => p.EtniaId);
		private static PropertyInfo<bool> ResidenteProperty = RegisterProperty<bool>(p => p.Residente);
		private static PropertyInfo<bool> EnfermedadCatastroficaProperty = RegisterProperty<bool>(p => p.EnfermedadCatastrofica);
		private static PropertyInfo<int> ViveConIdProperty = RegisterProperty<int>(p => p.ViveConId);
		private static PropertyInfo<int> DiscapacidadIdProperty = RegisterProperty<int>(p => p.DiscapacidadId);
		private static PropertyInfo<int> PorcentajeDiscapacidadProperty = RegisterProperty<int>(p => p.PorcentajeDiscapacidad);
		private static PropertyInfo<string> LibretaMilitarProperty = RegisterProperty<string>(p => p.LibretaMilitar);
		#endregion
		#region Datos del Responsable
		private static PropertyInfo<int> VersionEnteProperty = RegisterProperty<int>(p => p.VersionEnte);
		private static PropertyInfo<int> VerionPersonaProperty = RegisterProperty<int>(p => p.VerionPersona);
		private static PropertyInfo<int> TipoViviendaIdProperty = RegisterProperty<int>(p => p.TipoViviendaId);
		private static PropertyInfo<Nullable<bool>> VehiculoProperty = RegisterProperty<Nullable<bool>>(p => p.Vehiculo);
		private static PropertyInfo<Nullable<bool>> TarjetaCreditoProperty = RegisterProperty<Nullable<bool>>(p => p.TarjetaCredito);
		private static PropertyInfo<Nullable<int>> NumeroPersonasProperty = RegisterProperty<Nullable<int>>(p => p.NumeroPersonas);
		private static PropertyInfo<Nullable<int>> RangoIngresoMensualIdProperty = RegisterProperty<Nullable<int>>(p => p.RangoIngresoMensualId);
		private static PropertyInfo<string> CarnetNroProperty = RegisterProperty<string>(p => p.CarnetNro);
		#endregion
		#endregion
		#region Validaciones

		#region Propiedades
		[Requerido]
		[IdentificadorEnteroValido]
		public int TipoIdentificacion
		{
			get { return GetProperty(TipoIdentificacionProperty); }
			set { SetProperty(TipoIdentificacionProperty, value); }
		}
		[Requerido]
		[Nortebex.Syllabus.Framework.Validations.ExpresionRegular(@"^[a-zA-Z0-9,._ñÑ-]*$")]
		[Nortebex.Syllabus.Framework.Validations.MaximaLongitudCadena(20)]
		public string Identificacion
		{
			get { return GetProperty(IdentificacionProperty); }
			set { SetProperty(IdentificacionProperty, value); }
		}
		public bool IdentificacionPrincipal
		{
			get { return GetProperty(IdentificacionPrincipalProperty); }
			set { SetProperty(IdentificacionPrincipalProperty, value); }
		}
		public int TipoId
		{
			get { return GetProperty(TipoIdProperty); }
			set { SetProperty(TipoIdProperty, value); }
		}
		[Requerido]
		[IdentificadorEnteroValido]
		public int NacionalidadId
		{
			get { return GetProperty(NacionalidadIdProperty); }
			set { SetProperty(NacionalidadIdProperty, value); }
		}
		public string NombreCompleto
		{
			get { return string.Format("{0} {1} {2} {3}", PrimerApellido, SegundoApellido, PrimerNombre, SegundoNombre); }
		}
		public int TipoRol
		{
			get { return GetProperty(TipoRolProperty); }
			set { SetProperty(TipoRolProperty, value); }
		}
		[Requerido]
		public int VersionRegistro
		{
			get { return GetProperty(VersionRegistroProperty); }
			set { SetProperty(VersionRegistroProperty, value); }
		}
		[ListaNoVacia]
		public PersonaDireccions Direcciones
		{
			get
			{
				if (!FieldManager.FieldExists(DireccionesProperty))
					LoadProperty(DireccionesProperty, (this.IsNew) ? PersonaDireccions.NewPersonaDirecciones() : PersonaDireccions.GetPersonaDirecciones(this.Id));
				return GetProperty(DireccionesProperty);
			}
			internal set { SetProperty(DireccionesProperty, value); }
		}
		[ListaNoVacia]
		public PersonaTelefonos Telefonos
		{
			get
			{
				if (!FieldManager.FieldExists(TelefonosProperty))
					LoadProperty(TelefonosProperty, (this.IsNew) ? PersonaTelefonos.NewPersonaTelefonos() : PersonaTelefonos.GetPersonaTelefonos(this.Id));
				return GetProperty(TelefonosProperty);
			}
			internal set { SetProperty(TelefonosProperty, value); }
		}
		[ListaNoVacia]
		public PersonaCorreos Correos
		{
			get
			{
				if (!FieldManager.FieldExists(CorreosProperty))
					LoadProperty(CorreosProperty, (this.IsNew) ? PersonaCorreos.NewPersonaCorreos() : PersonaCorreos.GetPersonaCorreos(this.Id));
				return GetProperty(CorreosProperty);
			}
			internal set { SetProperty(CorreosProperty, value); }
		}
		public PersonaInformacionLaborals InformacionLaborals
		{
			get
			{
				if (!FieldManager.FieldExists(InformacionLaboralsProperty))
					LoadProperty(InformacionLaboralsProperty, (this.IsNew) ? PersonaInformacionLaborals.NewPersonaInformacionLaborals() : PersonaInformacionLaborals.GetPersonaInformacionLaborals(this.Id));
				return GetProperty(InformacionLaboralsProperty);
			}
			internal set { SetProperty(InformacionLaboralsProperty, value); }
		}
		public PersonaFormacionAcademicas FormacionAcademicas
		{
			get
			{
				if (!FieldManager.FieldExists(FormacionAcademicasProperty))
					LoadProperty(FormacionAcademicasProperty, (this.IsNew) ? PersonaFormacionAcademicas.NewPersonaFormacionAcademicas() : PersonaFormacionAcademicas.GetPersonaFormacionAcademicas(this.Id));
				return GetProperty(FormacionAcademicasProperty);
			}
			internal set { SetProperty(FormacionAcademicasProperty, value); }
		}
		public EstudianteFormaFinanciamientos FormaFinanciamientos
		{
			get
			{
				if (!FieldManager.FieldExists(FormaFinanciamientosProperty))
					LoadProperty(FormaFinanciamientosProperty, (this.IsNew) ? EstudianteFormaFinanciamientos.NewEstudianteFormaFinanciamientos() : EstudianteFormaFinanciamientos.GetEstudianteFormaFinanciamientos(this.Id));
				return GetProperty(FormaFinanciamientosProperty);
			}
			internal set { SetProperty(FormaFinanciamientosProperty, value); }
		}
		public PersonaViveCons ViveCons
		{
			get
			{
				if (!FieldManager.FieldExists(ViveConsProperty))
					LoadProperty(ViveConsProperty, (this.IsNew) ? PersonaViveCons.NewPersonaViveCons() : PersonaViveCons.GetPersonaViveCons(this.Id));
				return GetProperty(ViveConsProperty);
			}
			internal set { SetProperty(ViveConsProperty, value); }
		}
		[Requerido]
		public int EstadoCivilId
		{
			get { return GetProperty(EstadoCivilIdProperty); }
			set { SetProperty(EstadoCivilIdProperty, value); }
		}
		[Requerido]
		[IdentificadorEnteroValido]
		public int Genero
		{
			get { return GetProperty(GeneroProperty); }
			set { SetProperty(GeneroProperty, value); }
		}
		[Requerido]
		public int TipoSangreId
		{
			get { return GetProperty(TipoSangreIdProperty); }
			set { SetProperty(TipoSangreIdProperty, value); }
		}
		[Requerido]
		[PrimerNombrePersona()]
		public string PrimerNombre
		{
			get { return GetProperty(PrimerNombreProperty); }
			set { SetProperty(PrimerNombreProperty, value); }
		}
		[SegundoNombrePersona()]
		public string SegundoNombre
		{
			get { return GetProperty(SegundoNombreProperty); }
			set { SetProperty(SegundoNombreProperty, value); }
		}
		[Requerido]
		[PrimerApellidoPersona()]
		public string PrimerApellido
		{
			get { return GetProperty(PrimerApellidoProperty); }
			set { SetProperty(PrimerApellidoProperty, value); }
		}
		[SegundoApellidoPersona()]
		public string SegundoApellido
		{
			get { return GetProperty(SegundoApellidoProperty); }
			set { SetProperty(SegundoApellidoProperty, value); }
		}
		[Requerido]
		public System.DateTime FechaNacimiento
		{
			get { return GetProperty(FechaNacimientoProperty); }
			set { SetProperty(FechaNacimientoProperty, value); }
		}
		[Requerido]
		[IdentificadorEnteroValido]
		public int PaisNacimientoId
		{
			get { return GetProperty(IdPaisNacimientoIdProperty); }
			set { SetProperty(IdPaisNacimientoIdProperty, value); }
		}
		[Requerido]
		[IdentificadorEnteroValido]
		public int ProvinciaNacimientoId
		{
			get { return GetProperty(ProvinciaNacimientoIdProperty); }
			set { SetProperty(ProvinciaNacimientoIdProperty, value); }
		}
		[Requerido]
		[IdentificadorEnteroValido]
		public int CantonNacimientoId
		{
			get { return GetProperty(CantonNacimientoIdProperty); }
			set { SetProperty(CantonNacimientoIdProperty, value); }
		}
		[Requerido]
		[IdentificadorEnteroValido]
		public int ParroquiaNacimientoId
		{
			get { return GetProperty(ParroquiaNacimientoIdProperty); }
			set { SetProperty(ParroquiaNacimientoIdProperty, value); }
		}
		[Requerido]
		[IdentificadorEnteroValido]
		public int EtniaId
		{
			get { return GetProperty(EtniaIdProperty); }
			set { SetProperty(EtniaIdProperty, value); }
		}
		public bool Residente
		{
			get { return GetProperty(ResidenteProperty); }
			set { SetProperty(ResidenteProperty, value); }
		}
		public bool EnfermedadCatastrofica
		{
			get { return GetProperty(EnfermedadCatastroficaProperty); }
			set { SetProperty(EnfermedadCatastroficaProperty, value); }
		}
		public int ViveConId
		{
			get { return GetProperty(ViveConIdProperty); }
			set { SetProperty(ViveConIdProperty, value); }
		}
		[Requerido]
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
		public string TipoIdentificacionCodigo
		{
			get;
			internal set;
		}
		#endregion
		#region Propiedades para el responsables
		public int VersionEnte
		{
			get { return GetProperty(VersionEnteProperty); }
			set { SetProperty(VersionEnteProperty, value); }
		}
		public int VerionPersona
		{
			get { return GetProperty(VerionPersonaProperty); }
			set { SetProperty(VerionPersonaProperty, value); }
		}
		public int TipoViviendaId
		{
			get { return GetProperty(TipoViviendaIdProperty); }
			set { SetProperty(TipoViviendaIdProperty, value); }
		}
		public Nullable<bool> Vehiculo
		{
			get { return GetProperty(VehiculoProperty); }
			set { SetProperty(VehiculoProperty, value); }
		}
		public Nullable<bool> TarjetaCredito
		{
			get { return GetProperty(TarjetaCreditoProperty); }
			set { SetProperty(TarjetaCreditoProperty, value); }
		}
		public Nullable<int> NumeroPersonas
		{
			get { return GetProperty(NumeroPersonasProperty); }
			set { SetProperty(NumeroPersonasProperty, value); }
		}
		public Nullable<int> RangoIngresoMensualId
		{
			get { return GetProperty(RangoIngresoMensualIdProperty); }
			set { SetProperty(RangoIngresoMensualIdProperty, value); }
		}
		[DescripcionEntidad()]
		public string CarnetNro
		{
			get { return GetProperty(CarnetNroProperty); }
			set { SetProperty(CarnetNroProperty, value); }
		}
		#endregion
		#endregion
		/// <summary>
		/// Script que se ejecuta al inicializar, este método es ejecuta por el metodo create, fetch y get.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();
			// LAS SIGUIENTES DOS LINES DED CODIGO SON PARA QUE SE EJECEUTE LAS VALIDAIONES SOLO CUANDO LAS PROPIEDADES SON CAMBIADAS
			ChildChanged += new EventHandler<Csla.Core.ChildChangedEventArgs>(Cambia_ChildChanged);
			PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Estudiante_PropertyChanged);
		}

		void Estudiante_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			ValidationRules.CheckRules(IdentificacionProperty);
			ValidationRules.CheckRules(TipoIdentificacionProperty);
		}

		protected override void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
		{
			base.OnDeserialized(context);
			// LAS SIGUIENTES DOS LINES DED CODIGO SON PARA QUE SE EJECEUTE LAS VALIDAIONES SOLO CUANDO LAS PROPIEDADES SON CAMBIADAS
			ChildChanged += new EventHandler<Csla.Core.ChildChangedEventArgs>(Cambia_ChildChanged);
			PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Estudiante_PropertyChanged);
		}
		void Cambia_ChildChanged(object sender, Csla.Core.ChildChangedEventArgs e)
		{
			ValidationRules.CheckRules(CorreosProperty);
			ValidationRules.CheckRules(DireccionesProperty);
			ValidationRules.CheckRules(TelefonosProperty);
			ValidationRules.CheckRules(ViveConsProperty);
			ValidationRules.CheckRules(FormacionAcademicasProperty);
			ValidationRules.CheckRules(FormaFinanciamientosProperty);
		}
		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
			ValidationRules.AddRule<Estudiante>(ValidarOperacionesTipoIdentificacion, TipoIdentificacionProperty);
			ValidationRules.AddDependentProperty(TipoIdentificacionProperty, IdentificacionProperty);
			ValidationRules.AddRule<Estudiante>(CorreosValidacion, CorreosProperty);
		}

		#region Reglas de Validación
		private static bool DireccionesValidacion<T>(T target, RuleArgs e) where T : Estudiante
		{
			if (!target.IsNew)
			{
				foreach (var item in target.Direcciones)
				{
					if (item.PaisId < 1)
					{
						e.Description = Mensajes.DatosdeDireccionesIncompleta;
						return false;
					}
					if (item.ProvinciaId < 1)
					{
						e.Description = Mensajes.DatosdeDireccionesIncompleta;
						return false;
					}
					if (item.CantonId < 1)
					{
						e.Description = Mensajes.DatosdeDireccionesIncompleta;
						return false;
					}
					if (item.ParroquiaId < 1)
					{
						e.Description = Mensajes.DatosdeDireccionesIncompleta;
						return false;
					}
					if (item.Barrio == string.Empty)
					{
						e.Description = Mensajes.DatosdeDireccionesIncompleta;
						return false;
					}
				}
			}
			return true;
		}
		private static bool FormaFinanciamientosValidacion<T>(T target, RuleArgs e) where T : Estudiante
		{
			if (!target.IsNew)
			{
				if (target.FormaFinanciamientos.Count < 1)
				{
					e.Description = Mensajes.ListaNoVacia;
					return false;
				}
			}
			return true;
		}
		private static bool ViveConsValidacion<T>(T target, RuleArgs e) where T : Estudiante
		{
			if (!target.IsNew)
			{
				if (target.ViveCons.Count < 1)
				{
					e.Description = Mensajes.ListaNoVacia;
					return false;
				}
			}
			return true;
		}
		private static bool FormacionAcademicaValidacion<T>(T target, RuleArgs e) where T : Estudiante
		{
			if (!target.IsNew)
			{
				if (target.FormacionAcademicas.Count < 1)
				{
					e.Description = Mensajes.ListaNoVacia;
					return false;
				}
			}
			return true;
		}
		private static bool CorreosValidacion<T>(T target, RuleArgs e) where T : Estudiante
		{
			var tipoPrincipal = GetIdItemCmd.Execute("PRINCIPAL", "TIPOCORREO");
			var r = target.Correos.Count(n => n.CorreoTipo.Equals(tipoPrincipal));
			if (r > 1)
			{
				e.Description = Mensajes.DatosIncompletos;
				return false;
			}
			return true;
		}
		private static bool ValidarOperacionesTipoIdentificacion<T>(T target, RuleArgs e) where T : Estudiante
		{
			if (!GetTipoIdentificacion(target, e)) return false;
			if (!ValidarOperaciones(target, e))
			{
				return false;
			}
			if (!ExisteIdentificacion(target, e)) return false;
			return true;
		}
		private static bool ValidarOperaciones<T>(T target, RuleArgs e) where T : Estudiante
		{
			if (!string.IsNullOrEmpty(target.TipoIdentificacionCodigo) && !string.IsNullOrEmpty(target.Identificacion))
			{
				ValidadorIdentificacion validadorIdentificacion = new ValidadorIdentificacion();
				var r = validadorIdentificacion.ValidaIdentificacion(target.TipoIdentificacionCodigo, target.Identificacion);
				if (!r.resulado) { e.Description = r.mensaje; }
				return r.resulado;
			}
			return true;
		}
		private static bool ExisteIdentificacion<T>(T target, RuleArgs e) where T : Estudiante
		{
			if (target.IsNew)
			{
				if (!IdentificacionExisteCmd.Execute(target.Identificacion))
					return true;
				else
				{
					e.Description = Mensajes.LaIdentificacionyaExistecomuniqueseconAdministrador;
					return false;
				}
			}
			return true;
		}
		public void Validar()
		{
			ValidationRules.CheckRules();
		}
		#endregion

		#region Factory
		public static Estudiante GetEstudiante(int id)
		{
			var estudiante = DataPortal.Fetch<Estudiante>(new SingleCriteria<Estudiante, int>(id));
			return estudiante;
		}
		public static void DeleteEstudiante(int id)
		{
			DataPortal.Delete(new SingleCriteria<Estudiante, int>(id));
		}
		#endregion
		#region Constructor
		private Estudiante()
		{ /* Require use of factory methods */ }
		#endregion
	}
}

#pragma warning restore 1591
