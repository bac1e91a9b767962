using System;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Recursos.BL;


namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Valida el dato correspondiente al Primer Apellido.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class PrimerApellidoPersonaAttribute : AbstractValidacionCompuesta
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PrimerApellidoPersonaAttribute()
        {
            NombreAmigable = Textos.PersonaPrimerApellido;
        }

        /// <summary>
        /// Agregar los criterios de validaciones a la lista
        /// </summary>
        public override void AgregarValidacionesInternas()
        {
            // Same rules as the other name fields: uppercase, up to 80 characters, letters with
            // inner spaces only.
            ListadoValidacionesInternas.Add(new MayusculasAttribute());
            ListadoValidacionesInternas.Add(new MaximaLongitudCadenaAttribute(80));
            // The pattern matches an empty string, so this rule alone does not make the surname
            // required.
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute(ConstantesValidacionNegocio.ExpresionRegularNombrePersona));
        }
    }
}
