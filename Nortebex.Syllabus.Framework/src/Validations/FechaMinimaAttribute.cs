/*
 * Accepts null or any value that converts to a DateTime at or after Minima; a value that cannot be
 * converted is invalid. The error message receives the friendly name in {0} and Minima in {1}.
 */
using System;
using xVal.Rules;

namespace Nortebex.Syllabus.Framework.Validations
{
	[Serializable]
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple=false)]
	public sealed class FechaMinimaAttribute : AbstractValidacionNombreAmigable
	{
		DateTime _minima;
		public DateTime Minima
		{
			get { return _minima; }
			set { _minima = value; }
		}

		public FechaMinimaAttribute(DateTime minima) {
			Minima = minima;
			if (ErrorMessage == null && ErrorMessageResourceType == null && ErrorMessageResourceName == null)
				MensajeErrorDefecto = Recursos.EnteroValorMinimoMensajeGenerico;
		}

		#region Validatable Members

		public override bool IsValid(object value)
		{
			if (value == null)
				return true;

			DateTime i;
			try
			{
				// Convert.ToDateTime parses strings with the current culture, so the same text can
				// pass or fail depending on locale; an int throws InvalidCastException and is
				// reported invalid.
				i = Convert.ToDateTime(value);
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
			return (i >= Minima);
		}

		public override string FormatErrorMessage(string name)
		{
			string nombreAmigable = (String.IsNullOrEmpty(ObtenerNombreAmigable())) ? name : ObtenerNombreAmigable();
			return String.Format(ObtenerMensajeError(), nombreAmigable, Minima);
		}

		#endregion //Validatable Members
	}
}
