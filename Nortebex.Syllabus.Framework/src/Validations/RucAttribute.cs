/*
 * Accepts only a string of exactly 13 characters that Int64.TryParse reads as a number; null
 * fails, and a non-string value throws at the cast, which the catch turns into false.
 */
using System;

namespace Nortebex.Syllabus.Framework.Validations
{
	[Serializable]
	[AttributeUsage( AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false )]
	public sealed class RucAttribute : AbstractValidacionNombreAmigable
	{
		public RucAttribute()
		{
			if (ErrorMessage == null && ErrorMessageResourceType == null && ErrorMessageResourceName == null)
				MensajeErrorDefecto = Recursos.RucMensajeGenerico;						 
		}

		public override bool IsValid(object value)
		{
			try 
			{
				String cedula = (String) value;
				if (value == null)
					return false;

				long res;
				var resultado = Int64.TryParse(cedula, out res) && cedula.Length.Equals(13);
				return resultado;
			}
			catch (Exception) 
			{
				return false;
			}
		}

	}
}
