/*
 * Composite validation attribute for a description on a property or field: the text may not
 * contain '<' or '>', and 255 is passed as the maximum string length.
 */
using System;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.Framework
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class DescripcionEntidadAttribute : AbstractValidacionCompuesta
    {
        public DescripcionEntidadAttribute()
        {
            NombreAmigable = Recursos.Descripcion;
        }

        public override void AgregarValidacionesInternas()
        {
            // The character class [^>^<] excludes '>', '^' and '<', so a caret is refused as well;
            // an empty string matches.
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute(ConstantesValidacionNegocio.ExpresionRegularDescripcionSinMayorMenorQue));
            ListadoValidacionesInternas.Add(new MaximaLongitudCadenaAttribute(255));
        }
    }
}
