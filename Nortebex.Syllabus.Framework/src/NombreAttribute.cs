/*
 * Composite validation attribute for a name on a property or field: the name pattern allows
 * letters with Spanish accents and umlauts, digits, whitespace and many punctuation marks, and the
 * limit is 80 characters.
 */
using System;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.Framework
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class NombreAttribute : AbstractValidacionCompuesta
    {
        public NombreAttribute()
        {
            NombreAmigable = Recursos.Nombre;
        }

        public override void AgregarValidacionesInternas()
        {
            // Unlike NombreEntidadAttribute, this attribute adds no upper-case check.
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute(ConstantesValidacionNegocio.ExpresionRegularNombre));
            ListadoValidacionesInternas.Add(new MaximaLongitudCadenaAttribute(80));
        }
    }
}
