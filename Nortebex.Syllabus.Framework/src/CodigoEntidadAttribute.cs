/*
 * Composite validation attribute for a code on a property or field, built from three inner checks:
 * an upper-case check, the code pattern and a maximum string length of 15.
 */
using System;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.Framework
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class CodigoEntidadAttribute : AbstractValidacionCompuesta
    {
        public CodigoEntidadAttribute()
        {
            NombreAmigable = Recursos.Codigo;
        }

        public override void AgregarValidacionesInternas()
        {
            ListadoValidacionesInternas.Add(new MayusculasAttribute());
            // The code pattern allows ASCII letters, digits, comma, period, underscore and hyphen,
            // and it matches an empty string.
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute(ConstantesValidacionNegocio.ExpresionRegularCodigo));
            ListadoValidacionesInternas.Add(new MaximaLongitudCadenaAttribute(15));
        }
    }
}
