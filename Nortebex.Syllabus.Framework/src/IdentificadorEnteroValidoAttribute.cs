/*
 * Composite validation attribute that accepts an integer identifier only from 1 upward, with one
 * inner minimum-value check.
 */
using System;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.Framework
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class IdentificadorEnteroValidoAttribute : AbstractValidacionCompuesta
    {
        public IdentificadorEnteroValidoAttribute()
        {
            ErrorMessage = Recursos.ValidacionIdentificador;
        }

        public override void AgregarValidacionesInternas()
        {
            var enteroValorMinimoAttribute = new EnteroValorMinimoAttribute(1);
            // The inner check gets the same message as the composite, so its failure shows the
            // identifier text; the literal 1 equals MinimoIdentificadorValido but does not
            // reference it.
            enteroValorMinimoAttribute.ErrorMessage = Recursos.ValidacionIdentificador;
            ListadoValidacionesInternas.Add(enteroValorMinimoAttribute);
        }
    }
}
