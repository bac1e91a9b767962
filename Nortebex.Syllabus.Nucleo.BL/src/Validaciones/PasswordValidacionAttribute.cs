/*
 * Combines two password rules under one friendly name: a minimum of 8 characters, and a pattern
 * that allows only 8 to 15 letters or digits that are neither all digits nor all letters.
 */
using System;

using Nortebex.Syllabus.Recursos.BL;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.Nucleo.BL.Validaciones
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class PasswordValidacionAttribute : AbstractValidacionCompuesta
    {
        public PasswordValidacionAttribute()
        {
            NombreAmigable = Textos.ClaveInvalida;
        }

        public override void AgregarValidacionesInternas()
        {
            ListadoValidacionesInternas.Add(new MinimaLongitudCadenaAttribute(8));
            // For example "abc12345" passes. "12345678" and "abcdefgh" fail the lookaheads, and
            // "abc_1234" fails the character class.
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute("^(?!^[0-9]*$)(?!^[a-zA-Z]*$)^([a-zA-Z0-9]{8,15})$"));
        }
    }
}
