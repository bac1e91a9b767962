/*
 * Accepts null or any DateTime other than DateTime.MinValue, the default of an unset DateTime;
 * every other type, including date strings, fails.
 */
using System;

namespace Nortebex.Syllabus.Framework.Validations
{
	[Serializable]
	[AttributeUsage( AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false )]
	public sealed class FechaValidaAttribute : AbstractValidacionNombreAmigable
	{
		public override bool IsValid( object value )
		{
			if ( value == null )
				return true;

			if ( value is DateTime )
			{
				DateTime nulo = DateTime.MinValue;
				if ( nulo.CompareTo( value ) != 0 )
					return true;
				return false;
			}
			return false;
		}

	}
}
