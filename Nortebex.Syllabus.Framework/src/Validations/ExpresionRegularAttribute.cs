/*
 * Checks that a value's string form matches Pattern, with null passing. The Regex is built on
 * first use and kept in _regex for later calls, and ToCustomRule sends the same Pattern to xVal
 * under the rule name "RegEx".
 */
using System;
using System.Text.RegularExpressions;
using xVal.RuleProviders;
using xVal.Rules;

namespace Nortebex.Syllabus.Framework.Validations
{
	[Serializable]
	[AttributeUsage( AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false )]
	public class ExpresionRegularAttribute : AbstractValidacionNombreAmigable, ICustomRule
	{
		#region Private fields

		Regex _regex;

		#endregion //Private fields

		#region Public properties

		public string Pattern
		{
			get;
			set;
		}

		#endregion //Public properties

		#region Constructor

		public ExpresionRegularAttribute( string pattern )
		{
			Pattern = pattern;
			if ( ErrorMessage == null && ErrorMessageResourceType == null && ErrorMessageResourceName == null )
				MensajeErrorDefecto = Recursos.ExpresionRegularMensajeGenerico;				
		}
		#endregion //Constructor

		protected Regex GetRegex()
		{
			return _regex ?? ( _regex = new Regex( Pattern ) );
		}

		public override bool IsValid(object value)
		{
			// IsMatch succeeds on a match anywhere in the text, so the pattern \d accepts "ab1"
			// unless it is anchored as ^\d+$. Non-strings are tested through ToString, so the int
			// 42 is checked as "42".
			return ( value == null || ( GetRegex().IsMatch( value.ToString() ) ) );
		}

		public CustomRule ToCustomRule()
		{
			var parametrosValidacion = new ParametrosConfiguracionReglasValidacion { NombreAmigable = ObtenerNombreAmigable(), AplicarValidacionesInternas = false };
			var parametrosXVal = new {Pattern, parametrosConfiguracion = parametrosValidacion};
			var customRule = new CustomRule("RegEx", parametrosXVal, ObtenerMensajeError());
			return customRule;
		}
	}
}
