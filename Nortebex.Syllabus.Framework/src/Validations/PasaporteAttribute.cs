/*
 * Supplies a passport error message and a client-side rule named "ValidacionPasaporte".
 * FormatErrorMessage fills only {0}, using the friendly name or else the member name, and
 * ToCustomRule passes null parameters, so, unlike the sibling rules, no friendly name or
 * configuration reaches xVal.
 */
using System;
using xVal.RuleProviders;
using xVal.Rules;

namespace Nortebex.Syllabus.Framework.Validations
{
	[Serializable]
	[AttributeUsage( AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false )]
	public sealed class PasaporteAttribute : AbstractValidacionNombreAmigable, ICustomRule
	{
		public PasaporteAttribute()
		{
			if (ErrorMessage == null && ErrorMessageResourceType == null && ErrorMessageResourceName == null)
				MensajeErrorDefecto = Recursos.PasaporteInvalido;						
		}

		public override bool IsValid(object value)
		{
            return true;
		}

		public override string FormatErrorMessage(string name)
		{
			string nombreAmigable = (String.IsNullOrEmpty(ObtenerNombreAmigable())) ? name : ObtenerNombreAmigable();
			return String.Format(ObtenerMensajeError(), nombreAmigable);
		}

		public CustomRule ToCustomRule()
		{	
			var customRule = new CustomRule("ValidacionPasaporte", null, ObtenerMensajeError());
			return customRule;
		}
	}
}
