using System;
using System.ComponentModel.DataAnnotations;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Validacion compuesta que valida que el codigo del sistema de evaluacion este en mayusculas,
    /// empiece con letra, sea alfanumerico y tenga maximo 15 caracteres.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class CodigoSistemaEvaluacionAttribute : AbstractValidacionCompuesta
    {
        /// <summary>
        /// Constructor que agrega el nombre amigable para la propiedad en sus mensajes de error, Codigo.
        /// </summary>
        public CodigoSistemaEvaluacionAttribute()
        {
            NombreAmigable = Textos.Codigo;
        }

        /// <summary>
        /// Ingresa las validaciones de Mayusculas, ExpresionRegular alfanumerica y Maxima Longitud Cadena de 15.
        /// </summary>
        public override void AgregarValidacionesInternas()
        {
            // The checks combine: it must be uppercase, start with a letter, and be alphanumeric.
            // Example: "AB12" passes; "1AB" and "ab1" fail.
            ListadoValidacionesInternas.Add(new MayusculasAttribute());
            // The pattern needs at least one letter, so an empty string does not match it.
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute("^[a-zA-Z][a-zA-Z0-9]*$"));
            // Caps the code length at 15 characters.
            ListadoValidacionesInternas.Add(new MaximaLongitudCadenaAttribute(15));
        }
    }
}
