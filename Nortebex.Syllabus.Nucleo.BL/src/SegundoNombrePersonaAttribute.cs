using System;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Valida el dato correspondiente al Segundo Nombre.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class SegundoNombrePersonaAttribute : AbstractValidacionCompuesta
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public SegundoNombrePersonaAttribute()
        {
            NombreAmigable = Textos.PersonaSegundoNombre;
        }

        /// <summary>
        /// Agregar los criterios de validaciones a la lista
        /// </summary>
        public override void AgregarValidacionesInternas()
        {
            // Same rules as the first name: uppercase, up to 80 characters, letters with inner
            // spaces only.
            ListadoValidacionesInternas.Add(new MayusculasAttribute());
            ListadoValidacionesInternas.Add(new MaximaLongitudCadenaAttribute(80));
            // An empty value matches, so the field can be left blank; a trailing or leading space
            // is rejected.
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute(ConstantesValidacionNegocio.ExpresionRegularNombrePersona));
        }
    }
}
