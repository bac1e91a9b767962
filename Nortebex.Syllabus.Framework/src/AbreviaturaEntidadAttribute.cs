/*
 * Composite validation attribute for an abbreviation on a property or field: the value must match
 * the description pattern, and 5 is passed as the maximum string length.
 */
using System;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.Framework
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class AbreviaturaEntidadAttribute : AbstractValidacionCompuesta
    {
        public AbreviaturaEntidadAttribute()
        {
            NombreAmigable = Recursos.Nombre;
        }

        public override void AgregarValidacionesInternas()
        {
            // The description pattern allows letters including Spanish accented vowels and Ñ,
            // digits, underscore, comma and whitespace, and it also matches an empty string.
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute(ConstantesValidacionNegocio.ExpresionRegularDescripcion));
            ListadoValidacionesInternas.Add(new MaximaLongitudCadenaAttribute(5));
        }
    }
}
