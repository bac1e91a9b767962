using Nortebex.Syllabus.Recursos.BL;
using System;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Validacion compuesta que valida que el numero telefonico solo tenga digitos, espacios, + o -
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class NumeroTelefonoAttribute : AbstractValidacionCompuesta
    {
        /// <summary>
        /// Constructor que agrega el nombre amigable para la propiedad en sus mensajes de error, Campo Numero Telefonico.
        /// </summary>
        public NumeroTelefonoAttribute()
        {
            NombreAmigable = "Campo Numero Telefonico";
        }

        /// <summary>
        /// Ingresa la validacion de ExpresionRegular de caracteres de telefono
        /// </summary>
        public override void AgregarValidacionesInternas()
        {            
            // Allows only digits, whitespace, + and -; empty input matches. Example: "+593 2-123"
            // passes and "(02)123" fails.
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute(@"^[0-9\s\+\-]*$"));
        }
    }
    

}
