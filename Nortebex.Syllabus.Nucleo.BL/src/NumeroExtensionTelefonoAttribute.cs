using Nortebex.Syllabus.Recursos.BL;
using System;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Validacion compuesta que valida que la extension de telefono, no sobrepase de 9 caractereres.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class NumeroExtensionTelefonoAttribute : AbstractValidacionCompuesta
    {
        /// <summary>
        /// Constructor que agrega el nombre amigable para la propiedad en sus mensajes de error, Campo Extension de Telefono.
        /// </summary>
        public NumeroExtensionTelefonoAttribute()
        {
            NombreAmigable = "Campo Extension de Telefono";
        }

        /// <summary>
        /// Ingresa las validacion de  Maxima Longitud Cadena de 9.
        /// </summary>
        public override void AgregarValidacionesInternas()
        {                      
            // Caps the extension length at 9 characters. Example: "123456789" passes and
            // "1234567890" fails.
            ListadoValidacionesInternas.Add(new MaximaLongitudCadenaAttribute(9));
        }
    }
}
