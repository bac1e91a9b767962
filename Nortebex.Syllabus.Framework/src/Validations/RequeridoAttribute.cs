/*
 * Fails null and strings that are empty or whitespace after Trim, so "   " is rejected; any other
 * non-null value passes, including 0 or an empty list. ToCustomRule sends the configuration to
 * xVal under the rule name "Required".
 */
using System;
using xVal.RuleProviders;
using xVal.Rules;

namespace Nortebex.Syllabus.Framework.Validations
{
	[Serializable]
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
	public sealed class RequeridoAttribute : AbstractValidacionNombreAmigable, ICustomRule
	{
		public RequeridoAttribute()
		{
			if (ErrorMessage == null && ErrorMessageResourceType == null && ErrorMessageResourceName == null)
				MensajeErrorDefecto = Recursos.RequeridoMensajeGenerico;
		}

		public override bool IsValid(object value)
		{
			if (value is String && String.IsNullOrEmpty(value.ToString().Trim()))
				return false;
			return (value != null);
		}

		public CustomRule ToCustomRule()
		{		
			var parametrosValidacion = new ParametrosConfiguracionReglasValidacion {NombreAmigable = ObtenerNombreAmigable(), AplicarValidacionesInternas = false};
			var parametrosXVal = new {parametrosConfiguracion = parametrosValidacion};
			var customRule = new CustomRule("Required", parametrosXVal, ObtenerMensajeError());
			return customRule;
		}
	}
}
