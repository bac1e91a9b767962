using Nortebex.Syllabus.Recursos.BL;
using System;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Validacion compuesta que valida que la referencia no contenga los signos &lt; ni &gt; y tenga maximo 30 caracteres
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class ReferenciaEntidadAttribute : AbstractValidacionCompuesta
    {
        /// <summary>
        /// Constructor que agrega el nombre amigable para la propiedad en sus mensajes de error, Referencia.
        /// </summary>
        public ReferenciaEntidadAttribute()
        {
            NombreAmigable = Textos.Referencia;
        }

        /// <summary>
        /// Ingresa las validacion de AbstractValidacionComppuesta,
        /// ExpresionRegular sin signos de comparacion y MaximaLongitudCadena de 30
        /// </summary>
        public override void AgregarValidacionesInternas()
        {                        
            // Inside the brackets ^ is literal, so '^' is rejected along with '<' and '>'.
            // Example: "a^b" fails.
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute("^[^>^<]*$"));
            // Caps the length at 30 characters.
            ListadoValidacionesInternas.Add(new MaximaLongitudCadenaAttribute(30));            
        }
    }
}
