/*
 * Composite validation attribute for a title name, allowed once per property or field;
 * AgregarValidacionesInternas adds three inner checks to ListadoValidacionesInternas in order:
 * uppercase, a length limit of 80, then a character pattern.
 */
using System;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Atributo de validación para NombreDeTitulo.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class NombreDeTituloAttribute : AbstractValidacionCompuesta
    {
        /// <summary>
        /// Creates a new instance of NombreDeTituloAttribute.
        /// </summary>
        public NombreDeTituloAttribute()
        {
            NombreAmigable = Textos.EstudioCodigo;
        }

        /// <summary>
        /// Validaciones Internas.
        /// </summary>
        public override void AgregarValidacionesInternas()
        {
            ListadoValidacionesInternas.Add(new MayusculasAttribute());
            ListadoValidacionesInternas.Add(new MaximaLongitudCadenaAttribute(80));
            // The pattern admits ASCII letters, Ñ, accented vowels, digits, whitespace, commas and
            // periods; the star lets an empty value match.
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute(@"^[a-zA-Z0-9ÑñÁÉÍÓÚáéíóú\s,.]*$"));
        }
    }
}
