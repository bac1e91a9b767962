/*
 * Accepts null or a string that ToUpper leaves unchanged; values of any other type fail.
 * ToCustomRule sends only the configuration to xVal under the rule name "Mayusculas".
 */
using System;
using xVal.RuleProviders;
using xVal.Rules;

namespace Nortebex.Syllabus.Framework.Validations
{
	[Serializable]
	[AttributeUsage( AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false )]
	public sealed class MayusculasAttribute : AbstractValidacionNombreAmigable, ICustomRule
	{
		public MayusculasAttribute()
		{
			if ( ErrorMessage == null && ErrorMessageResourceType == null && ErrorMessageResourceName == null )
				MensajeErrorDefecto = Recursos.MayusculasMensajeGenerico;			
		}

		public override bool IsValid( object value )
		{
			if ( value == null )
				return true;

			// ToUpper uses the current culture and leaves digits, spaces and punctuation as they
			// are, so "ABC-12" and "" pass while "Abc" fails.
			if ( value is string && value.ToString() == value.ToString().ToUpper() )
				return true;

			return false;
		}

		public CustomRule ToCustomRule()
		{
			var parametrosValidacion = new ParametrosConfiguracionReglasValidacion { NombreAmigable = ObtenerNombreAmigable(), AplicarValidacionesInternas = false };
			var parametrosXVal = new { parametrosConfiguracion = parametrosValidacion };
			var customRule = new CustomRule("Mayusculas", parametrosXVal, ObtenerMensajeError());
			return customRule;
		}
	}
}
