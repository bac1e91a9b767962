/*
 * Limits a string to MaximumLength characters: null passes and any non-string fails. The
 * constructor runs Guard.AgainstLessThanValue on the argument against 0 before storing it, and
 * both the error message and the xVal rule "StringLength" carry the limit.
 */
using System;
using xVal.Rules;
using xVal.RuleProviders;

namespace Nortebex.Syllabus.Framework.Validations
{
	[Serializable]
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
	public sealed class MaximaLongitudCadenaAttribute : AbstractValidacionNombreAmigable, ICustomRule
	{
		public int MaximumLength { get; set; }

		public MaximaLongitudCadenaAttribute(int maximumLength)
		{
			Guard.AgainstLessThanValue(maximumLength, "maximumLength", 0);
			MaximumLength = maximumLength;
			if (ErrorMessage == null && ErrorMessageResourceType == null && ErrorMessageResourceName == null)
				MensajeErrorDefecto = Recursos.MaximoLongitudCadenaMensajeGenerico;			
		}

		public override bool IsValid( object value )
		{
			if ( value == null ) return true;
			if ( ! (value is string) ) return false;

			string s = ( string )value;
			int length = s.Length;

			// Length counts UTF-16 chars: with MaximumLength 5, "abcde" passes and "abcdef" fails.
			return ( length <= MaximumLength );
		}

		public override string FormatErrorMessage(string name)
		{
			string nombreAmigable = (String.IsNullOrEmpty(ObtenerNombreAmigable())) ? name : ObtenerNombreAmigable();
			// {0} gets the friendly name, or the member name when that is null or empty, and {1}
			// the limit.
			return String.Format(ObtenerMensajeError(), nombreAmigable, MaximumLength);
		}

		public CustomRule ToCustomRule()
		{
			var parametrosValidacion = new ParametrosConfiguracionReglasValidacion { NombreAmigable = ObtenerNombreAmigable(), AplicarValidacionesInternas = false };
			var parametrosXVal = new { MaximumLength, parametrosConfiguracion = parametrosValidacion};
			var customRule = new CustomRule("StringLength", parametrosXVal, ObtenerMensajeError());
			return customRule;
		}
	}
}
