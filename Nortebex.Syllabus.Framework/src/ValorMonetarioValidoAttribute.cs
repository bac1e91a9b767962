/*
 * Composite validation attribute for a monetary amount, with one inner decimal minimum check of 1;
 * the composite and the inner check carry the same monetary message.
 */
using System;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.Framework
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class ValorMonetarioValidoAttribute : AbstractValidacionCompuesta
    {
        public ValorMonetarioValidoAttribute()
        {
            ErrorMessage = Recursos.ValorMonetario;
        }

        public override void AgregarValidacionesInternas()
        {
            // With 1 as the minimum, an amount such as 0.50 falls below it.
            var decimalValorMinimoAttribute = new DecimalValorMinimoAttribute(1);
            decimalValorMinimoAttribute.ErrorMessage = Recursos.ValorMonetario;
            ListadoValidacionesInternas.Add(decimalValorMinimoAttribute);
        }
    }
}
