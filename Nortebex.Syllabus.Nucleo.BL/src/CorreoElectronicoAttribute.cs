/*
 * Validation attribute for email properties or fields: a single regular-expression check, labelled
 * with a resource text as its friendly name.
 */
using Nortebex.Syllabus.Framework.Validations;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Expresión regular para correo electrónico
    /// </summary>
    [System.AttributeUsage(
        System.AttributeTargets.Property
        | System.AttributeTargets.Field,
        AllowMultiple = false)]
    public sealed class CorreoElectronicoAttribute : AbstractValidacionCompuesta
    {
        public CorreoElectronicoAttribute()            
        {
            NombreAmigable = Textos.CorreoElectronico;
        }

        public override void AgregarValidacionesInternas()
        {
            // Accepts a word-character local part with dot segments, then a lowercase domain
            // ending in 2 to 6 letters or four dotted digit groups, then an optional colon plus
            // four digits.
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute("^[\\w-]+(\\.[\\w-]+)*@([a-z0-9-]+(\\.[a-z0-9-]+)*?\\.[a-z]{2,6}|(\\d{1,3}\\.){3}\\d{1,3})(:\\d{4})?$"));
        }
    }
}
