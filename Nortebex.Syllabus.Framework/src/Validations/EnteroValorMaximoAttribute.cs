/*
 * Validates that a property value converts to an Int32 no greater than Maximo, treating null as
 * valid and any conversion failure as invalid. FormatErrorMessage fills the message with the
 * friendly name and the limit, and ToCustomRule sends the same limit to xVal under the rule name
 * "EnteroValorMaximo".
 */
using System;
using xVal.Rules;
using xVal.RuleProviders;

namespace Nortebex.Syllabus.Framework.Validations
{
	[Serializable]
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
	public sealed class EnteroValorMaximoAttribute : AbstractValidacionNombreAmigable, ICustomRule
	{
		int _maximo;
		public int Maximo
		{
			get { return _maximo; }
			set { _maximo = value; }
		}

		public EnteroValorMaximoAttribute(int maximo) {
			Maximo = maximo;
			if (ErrorMessage == null && ErrorMessageResourceType == null && ErrorMessageResourceName == null)
				MensajeErrorDefecto = Recursos.EnteroValorMaximoMensajeGenerico;
		}

		public override string FormatErrorMessage(string name)
		{
			string nombreAmigable = (String.IsNullOrEmpty(ObtenerNombreAmigable())) ? name : ObtenerNombreAmigable();
			return String.Format(ObtenerMensajeError(), nombreAmigable, Maximo);
		}

		public override bool IsValid(object value)
		{
			if (value == null)
				return true;

			int i;
			try
			{
				// Convert.ToInt32 rounds fractional numbers and parses strings, so 10.4 becomes 10
				// and passes a Maximo of 10, while "abc" or 3000000000 end up in the catches below
				// as invalid.
				i = Convert.ToInt32(value);
			}
			catch (InvalidCastException)
			{
				return false;
			}
			catch (FormatException)
			{
				return false;
			}
			catch (OverflowException)
			{
				return false;
			}
			return (i <= Maximo);
		}

		public CustomRule ToCustomRule()
		{
			var parametrosValidacion = new ParametrosConfiguracionReglasValidacion { NombreAmigable = ObtenerNombreAmigable(), AplicarValidacionesInternas = false };
			var parametrosXVal = new { Maximo, parametrosConfiguracion = parametrosValidacion};
			var customRule = new CustomRule("EnteroValorMaximo", parametrosXVal, ObtenerMensajeError());
			return customRule;
		}
	}
}
