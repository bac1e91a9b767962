using System;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Valida el dato correspondiente al Primer Nombre.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class PrimerNombrePersonaAttribute : AbstractValidacionCompuesta
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PrimerNombrePersonaAttribute()
        {
            NombreAmigable = Textos.PersonaPrimerNombre;
        }

        /// <summary>
        /// Agregar los criterios de validaciones a la lista
        /// </summary>
        public override void AgregarValidacionesInternas()
        {
           // Order: uppercase first, then at most 80 characters, then the pattern of letters with
           // inner spaces only.
           ListadoValidacionesInternas.Add(new MayusculasAttribute());
           ListadoValidacionesInternas.Add(new MaximaLongitudCadenaAttribute(80));
           // Letters include Ñ and accented vowels; the optional outer group also accepts an empty
           // value, and a leading or trailing space fails, e.g. "ANA MARIA" passes but "ANA " fails.
           ListadoValidacionesInternas.Add(new ExpresionRegularAttribute(ConstantesValidacionNegocio.ExpresionRegularNombrePersona));
        }
    }
}
