/*
 * Composite validation attribute for house numbers, labelled with Textos.NumeroCasa. It caps
 * length at 15 and rejects a few characters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
	[AttributeUsage( AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false )]
	public sealed class NumeroCasaAttribute : AbstractValidacionCompuesta
	{
		public NumeroCasaAttribute()
		{
			NombreAmigable = Textos.NumeroCasa;
		}

		public override void AgregarValidacionesInternas()
		{
			ListadoValidacionesInternas.Add( new MaximaLongitudCadenaAttribute( 15 ) );
			// Inside the class '^' is literal after the first position, so '<', '>' and '^' are
			// all rejected; "12-B" passes, "1>2" fails.
			ListadoValidacionesInternas.Add( new ExpresionRegularAttribute( @"^[^>^<]*$" ) );
		}
	}
}
