using System;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Recursos.BL;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Validacion compuesta que valida que el codigo tenga maxima longitud de 3999.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class DescripcionEjeFormacionAttribute : AbstractValidacionCompuesta
    {
        /// <summary>
        /// Constructor que agrega el nombre amigable para la propiedad en sus mensajes de error, Descripcion.
        /// </summary>
        public DescripcionEjeFormacionAttribute()
        {
            this.NombreAmigable = Textos.Descripcion ;
        }

        /// <summary>
        /// Ingresa las validacion de ExpresionRegular y Maxima Longitud Cadena de 3999.
        /// </summary>
        public override void AgregarValidacionesInternas()
        {
            // '^' is literal inside the brackets, so it is rejected as well as '<' and '>'.
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute("^[^>^<]*$"));
            // Caps the length at 3999 characters.
            ListadoValidacionesInternas.Add(new MaximaLongitudCadenaAttribute(3999));
        }
    }
}
