/*
 * Requires a string of at least MinLength characters; null passes and non-strings fail. The error
 * message receives the friendly name and MinLength, and ToCustomRule sends MinLength to xVal as
 * "MinimaLongitudCadena".
 */
using System;
using xVal.Rules;
using xVal.RuleProviders;

namespace Nortebex.Syllabus.Framework.Validations
{
	[Serializable]
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple=false)]
	public sealed class MinimaLongitudCadenaAttribute : AbstractValidacionNombreAmigable, ICustomRule
	{
		public int MinLength { get; set; }

		public MinimaLongitudCadenaAttribute(int minLength)
		{
			MinLength = minLength;
			if (ErrorMessage == null && ErrorMessageResourceType == null && ErrorMessageResourceName == null)
				MensajeErrorDefecto = Recursos.MinimaLongitudCadenaMensajeGenerico;			
		}

		public override bool IsValid( object value )
		{
			if ( value == null ) return true;
			if ( ! (value is string) ) return false;

			string s = ( string )value;
			int length = s.Length;
			// With MinLength 3, "ab" fails and "abc" passes; an empty string fails whenever
			// MinLength is 1 or more, but null skips the check entirely.
			return ( length >= MinLength );
		}

		public override string FormatErrorMessage(string name)
		{
			string nombreAmigable = (String.IsNullOrEmpty(ObtenerNombreAmigable())) ? name : ObtenerNombreAmigable();
			return String.Format(ObtenerMensajeError(), nombreAmigable, MinLength);
		}

		public CustomRule ToCustomRule()
		{
			var parametrosValidacion = new ParametrosConfiguracionReglasValidacion { NombreAmigable = ObtenerNombreAmigable(), AplicarValidacionesInternas = false };
			var parametrosXVal = new { MinLength, parametrosConfiguracion = parametrosValidacion};
			var customRule = new CustomRule("MinimaLongitudCadena", parametrosXVal, ObtenerMensajeError());
			return customRule;
		}
	}
}
