/*
 * Composite validation attribute for reference text, labelled with Textos.Referencia. It rejects
 * '<', '>' and '^' and caps length at 255 characters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
	[AttributeUsage( AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false )]
	public sealed class ReferenciaAttribute : AbstractValidacionCompuesta
	{
		public ReferenciaAttribute()
		{
			NombreAmigable = Textos.Referencia;
		}

		public override void AgregarValidacionesInternas()
		{
			// The * lets an empty value pass this pattern.
			ListadoValidacionesInternas.Add( new ExpresionRegularAttribute( @"^[^>^<]*$" ) );
			ListadoValidacionesInternas.Add( new MaximaLongitudCadenaAttribute( 255 ) );
		}
	}
}
