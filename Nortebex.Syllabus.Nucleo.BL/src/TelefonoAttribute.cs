using System;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Atributo de validación para números telefónicos.
    /// </summary>
   [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class TelefonoAttribute : AbstractValidacionCompuesta
    {
        /// <summary>
        /// Creates a new instance of TelefonoAttribute .
        /// </summary>
        public TelefonoAttribute()
        {
            // The friendly name is taken from the resource text, so validation messages show a
            // localized label.
            NombreAmigable = Textos.NumeroTelefono;
        }

        /// <summary>
        /// Validaciones Internas.
        /// </summary>
        public override void AgregarValidacionesInternas()
        {
            // The whole pattern is optional, so an empty value passes; a filled value takes up to
            // two dash-ended prefixes of 1 to 3 and 1 to 2 digits, then 6 to 10 digits, for
            // example "593-2-2345678".
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute(@"^(((\d{1,3})\-)?((\d{1,2})\-)?\-?\d{6,10})?$"));
        }
    }
}
