/*
 * Validates that a property value converts to an Int32 no less than Minimo; null is valid and any
 * failed conversion is invalid. FormatErrorMessage puts the friendly name in {0} and Minimo in
 * {1}, and ToCustomRule sends Minimo to xVal as "EnteroValorMinimo" with the configuration under
 * the key configuracion.
 */
using System;
using xVal.Rules;
using xVal.RuleProviders;

namespace Nortebex.Syllabus.Framework.Validations
{
	[Serializable]
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple=false)]
	public sealed class EnteroValorMinimoAttribute : AbstractValidacionNombreAmigable, ICustomRule
	{
		int _minimo;
		public int Minimo
		{
			get { return _minimo; }
			set { _minimo = value; }
		}

		public EnteroValorMinimoAttribute(int minimo) {
			Minimo = minimo;
			if (ErrorMessage == null && ErrorMessageResourceType == null && ErrorMessageResourceName == null)
				MensajeErrorDefecto = Recursos.EnteroValorMinimoMensajeGenerico;
		}

		#region Validatable Members

		public override bool IsValid(object value)
		{
			if (value == null)
				return true;

			int i;
			try
			{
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
			// With Minimo 18, the value "17" converts to 17 and fails, while 18 passes.
			return (i >= Minimo);
		}

		public override string FormatErrorMessage(string name)
		{
			// When ObtenerNombreAmigable gives null or empty, the member name passed in by the
			// caller fills {0} instead.
			string nombreAmigable = (String.IsNullOrEmpty(ObtenerNombreAmigable())) ? name : ObtenerNombreAmigable();
			return String.Format(ObtenerMensajeError(), nombreAmigable, Minimo);
		}

		#endregion //Validatable Members

		#region ICustomRule Members

		public CustomRule ToCustomRule()
		{
			var parametrosValidacion = new ParametrosConfiguracionReglasValidacion { NombreAmigable = ObtenerNombreAmigable(), AplicarValidacionesInternas = false };
			var parametrosXVal = new { Minimo, configuracion = parametrosValidacion};
			var customRule = new CustomRule("EnteroValorMinimo", parametrosXVal, ObtenerMensajeError());
			return customRule;
		}

		#endregion //ICustomRule Members
	}
}
