/*
 * Composite validation attribute for street-name fields. It labels the field with the
 * Textos.NombreCalle resource and adds two inner checks: a length cap of 80 and a character
 * whitelist.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
	[AttributeUsage( AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false )]
	public sealed class NombreCalleAttribute : AbstractValidacionCompuesta
	{
		public NombreCalleAttribute()
		{
			NombreAmigable = Textos.NombreCalle;
		}

		public override void AgregarValidacionesInternas()
		{
			ListadoValidacionesInternas.Add( new MaximaLongitudCadenaAttribute( 80 ) );
			// The * lets an empty string pass; "Av. 10 #5-3" passes, while "<b>" fails on the
			// angle brackets.
			ListadoValidacionesInternas.Add( new ExpresionRegularAttribute( @"^[a-zA-Z0-9ÑñÁÉÍÓÚáéíóú_,./;':+\-#&\s""]*$" ) );
		}
	}
}
