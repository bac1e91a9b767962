/*
 * Composite validation attribute for a percentage, with one inner range check from 1 to 100.
 */
using System;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.Framework
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class ValorPorcentualAttribute : AbstractValidacionCompuesta
    {
        public ValorPorcentualAttribute() {
            ErrorMessage = Recursos.ValidacionPorcentaje;
        }

        public override void AgregarValidacionesInternas()
        {
            // The percentage message is set only on the composite; the inner range attribute keeps
            // its own message.
            var rangoPorcentaje = new RangoAttribute(1, 100);
            ListadoValidacionesInternas.Add(rangoPorcentaje);
        }
    }
}
