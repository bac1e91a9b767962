/*
 * Accepts null or a DateTime strictly earlier than DateTime.Now, read on each call, so a value
 * equal to now fails; non-DateTime values fail.
 */
using System;

namespace Nortebex.Syllabus.Framework.Validations
{
    [Serializable]
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
	public sealed class PasadoAttribute : AbstractValidacionNombreAmigable
	{
		public PasadoAttribute()
		{
			if (ErrorMessage == null && ErrorMessageResourceType == null && ErrorMessageResourceName == null)
				MensajeErrorDefecto = Recursos.FechaPasadaMensajeGenerico;						 
		}

		public override bool IsValid(object value)
		{
			if ( value == null )
				return true;

			if ( value is DateTime )
			{
				DateTime hoy = DateTime.Now;
				return ( hoy.CompareTo( value ) > 0 );
			}

			return false;
		}

	}
}
