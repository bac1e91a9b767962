/*
 * Editable CSLA child object that holds one job record of a person: job type, employer, position,
 * reference contact and phone, start and end dates, whether the job is current, years worked and
 * monthly income. Each value sits in a registered property, so SetProperty tracks changes and
 * reruns the rules. Attributes check required fields and formats, and AddBusinessRules adds a
 * date-order rule and a positive-extension rule. New records come from DataPortal.Create, and
 * loaded ones from FetchChild with a SafeDataReader.
 */
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;
using Csla.Core;
using Csla.Data;
using Csla.Validation;
using Csla;     // FROM CSLA
using Csla.DataPortalClient;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [Csla.Server.ObjectFactory("Object=PersonaInformacionLaboral;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class PersonaInformacionLaboral : SyEditableChildBase<PersonaInformacionLaboral>, IVersionable
	{
		#region Business Methods

        /// <summary>
        /// Every field follows the same pattern: a static registered PropertyInfo plus a property
        /// whose getter and setter go through GetProperty and SetProperty, so CSLA keeps the value
        /// and runs rule checks.
        /// </summary>
        private static PropertyInfo<int> TipoEmpleoIdProperty = RegisterProperty<int>(c => c.TipoEmpleoId);
        [RequeridoAttribute]
        [IdentificadorEnteroValido]
        public int TipoEmpleoId
        {
            get{return GetProperty(TipoEmpleoIdProperty);}
            set { SetProperty(TipoEmpleoIdProperty, value); }
        }

        private static PropertyInfo<string> TipoEmpleoProperty = RegisterProperty<string>(c => c.TipoEmpleo);
        public string TipoEmpleo
        {
            get{return GetProperty(TipoEmpleoProperty);}
            set { SetProperty(TipoEmpleoProperty, value); }
        }

        private static PropertyInfo<string> NombreEmpresaProperty = RegisterProperty<string>(c => c.NombreEmpresa);
        [RequeridoAttribute]
        [NombreEntidad]
        public string NombreEmpresa
        {
            get{return GetProperty(NombreEmpresaProperty);}
            set { SetProperty(NombreEmpresaProperty, value); }
        }

        private static PropertyInfo<string> CargoProperty = RegisterProperty<string>(c => c.Cargo);
        [NombreEntidad]
        [RequeridoAttribute]
        public string Cargo
        {
            get{return GetProperty(CargoProperty);}
            set { SetProperty(CargoProperty, value); }
        }

        private static PropertyInfo<string> PersonaReferenciaProperty = RegisterProperty<string>(c => c.PersonaReferencia);
        [NombreEntidad]
        [RequeridoAttribute]
        public string PersonaReferencia
        {
            get{return GetProperty(PersonaReferenciaProperty);}
            set { SetProperty(PersonaReferenciaProperty, value); }
        }

        private static PropertyInfo<string> TelefonoPersonaProperty = RegisterProperty<string>(c => c.TelefonoPersona);
        [NumeroTelefono]
        [RequeridoAttribute]
        public string TelefonoPersona
        {
            get{return GetProperty(TelefonoPersonaProperty);}
            set { SetProperty(TelefonoPersonaProperty, value); }
        }

        private static PropertyInfo<int?> ExtensionTelefonoPersonaProperty = RegisterProperty<int?>(c => c.ExtensionTelefonoPersona);
        /// <summary>
        /// Optional; when set, the attributes keep it between 1 and 90000.
        /// </summary>
        [EnteroValorMinimo(1)]
        [EnteroValorMaximo(90000)]
        public int? ExtensionTelefonoPersona
        {
            get{return GetProperty(ExtensionTelefonoPersonaProperty);}
            set { SetProperty(ExtensionTelefonoPersonaProperty, value); }
        }

        private static PropertyInfo<bool> TrabajoActualProperty = RegisterProperty<bool>(c => c.TrabajoActual);
        public bool TrabajoActual
        {
            get{return GetProperty(TrabajoActualProperty);}
            set { SetProperty(TrabajoActualProperty, value); }
        }

        /// <summary>
        /// Required, and VerificarFecha compares FechaFin against it.
        /// </summary>
        private static PropertyInfo<DateTime> FechaInicioProperty = RegisterProperty<DateTime>(c => c.FechaInicio);
        [RequeridoAttribute]
        [FechaValidaAttribute]
        public DateTime FechaInicio
        {
            get{return GetProperty(FechaInicioProperty);}
            set { SetProperty(FechaInicioProperty, value); }
        }

        /// <summary>
        /// Not required; VerificarFecha reads DateTime.MinValue, the default, as no end date.
        /// </summary>
        private static PropertyInfo<DateTime> FechaFinProperty = RegisterProperty<DateTime>(c => c.FechaFin);
        public DateTime FechaFin
        {
            get{return GetProperty(FechaFinProperty);}
            set { SetProperty(FechaFinProperty, value); }
        }

        private static PropertyInfo<string> JornadaLaboralProperty = RegisterProperty<string>(c => c.JornadaLaboral);
        public string JornadaLaboral
        {
            get{return GetProperty(JornadaLaboralProperty);}
            set { SetProperty(JornadaLaboralProperty, value); }
        }

        /// <summary>
        /// Required version number exposed for IVersionable.
        /// </summary>
        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(c => c.VersionRegistro);
        [RequeridoAttribute]
        public int VersionRegistro 
        { 
            get{ return GetProperty(VersionRegistroProperty);}
            set{ SetProperty(VersionRegistroProperty, value);}
        }

        private static PropertyInfo<int> AnioLaboresProperty = RegisterProperty<int>(c => c.AnioLabores);
        public int AnioLabores 
        { 
            get{ return GetProperty(AnioLaboresProperty);}
            set{ SetProperty(AnioLaboresProperty, value);}
        }

        private static PropertyInfo<double> IngresoMensualProperty = RegisterProperty<double>(c => c.IngresoMensual);
        public double IngresoMensual 
        { 
            get{ return GetProperty(IngresoMensualProperty);}
            set{ SetProperty(IngresoMensualProperty, value);}
        }

        /// <summary>
        /// Records that are stored compare equal when their Id values match; any record still
        /// marked IsNew compares unequal, even to itself.
        /// </summary>
        public override bool Equals(PersonaInformacionLaboral other)
        {
            return !this.IsNew && this.Id == other.Id;
        }

        /// <summary>
        /// Returns the Id, which matches Equals for stored records.
        /// </summary>
        public override int GetHashCode()
        {
            return Id;
        }
		
		#endregion
		
		/// <summary>
		/// Factory method. Creates a new <see cref="PersonaInformacionLaboral"/> object, that is a child of the source object.
		/// </summary>
        public static PersonaInformacionLaboral NewPersonaInformacionLaboral()
        {
            // Runs a create through the data portal, handled by the factory named in the
            // ObjectFactory attribute.
            return Csla.DataPortal.Create<PersonaInformacionLaboral>();
        }
		
		/// <summary>
		/// Factory method. Loads a child <see cref="PersonaInformacionLaboral"/> object from the database.
		/// </summary>
		/// <param name="sdr">The <see cref="SafeDataReader"/> instance to read from.</param>
		/// <returns>A reference to the child that was loaded.</returns>
        public static PersonaInformacionLaboral GetPersonaInformacionLaboral(SafeDataReader sdr)
        {
            // Builds the child from the values in the reader that is passed in.
            return DataPortal.FetchChild<PersonaInformacionLaboral>(sdr);
        }

        private PersonaInformacionLaboral()
        { /* require use of factory methods */ }

		protected override void AddBusinessRules()
		{
		    // Called first so that the base class rules stay in place alongside the ones added
		    // here.
		    base.AddBusinessRules();
		    ValidationRules.AddRule<PersonaInformacionLaboral>(VerificarFecha<PersonaInformacionLaboral>, FechaFinProperty);
		    // The true flag makes the link run both ways, so changing either date rechecks the
		    // other.
		    ValidationRules.AddDependentProperty(FechaInicioProperty, FechaFinProperty, true);
		    // The end date rule depends on TrabajoActual, so toggling it reruns VerificarFecha on
		    // FechaFin.
		    ValidationRules.AddDependentProperty(TrabajoActualProperty, FechaFinProperty, true);
		    // Accepts an empty extension and rejects zero or negative values.
		    ValidationRules.AddRule<PersonaInformacionLaboral>(VerificarEntencionTelefono<PersonaInformacionLaboral>, ExtensionTelefonoPersonaProperty);
		}

        /// <summary>
        /// The end date must not come before the start date. A job that is not current must
        /// therefore have an end date, while a current job may leave it at MinValue.
        /// </summary>
        private static bool VerificarFecha<T>(T target, RuleArgs e) where T : PersonaInformacionLaboral
        {
            if (!target.TrabajoActual)
            {
                // A finished job whose FechaFin was never set keeps MinValue, which lies before
                // any real start date, so it fails here with the same message.
                if (target.FechaFin < target.FechaInicio)
                {
                    e.Description = Mensajes.FechaInicioNoMayorFechaFin;
                    return false;
                }
                return true;
            }

            // A current job with no end date passes. For example, TrabajoActual true with FechaFin
            // at its default is valid.
            if (target.FechaFin == DateTime.MinValue)
            {
                return true;
            }

            // At this point FechaFin is set, so a current job whose end date falls one day before
            // its start date fails.
            if (target.FechaFin > DateTime.MinValue && target.FechaFin < target.FechaInicio)
            {
                e.Description = Mensajes.FechaInicioNoMayorFechaFin;
                return false;
            }
            return true;
        }

        private static bool VerificarEntencionTelefono<T>(T target, RuleArgs e) where T : PersonaInformacionLaboral
        {
            if (!target.ExtensionTelefonoPersona.HasValue)
            {
                return true;
            }
            // For example, an extension of 0 returns false and 1 returns true.
            return target.ExtensionTelefonoPersona.Value > 0;
        }
	}
}
