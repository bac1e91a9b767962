using System;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{  
    /// <summary>
    /// Valida el dato correspondiente al Segundo Apellido.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class SegundoApellidoPersonaAttribute : AbstractValidacionCompuesta
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public SegundoApellidoPersonaAttribute() {
            NombreAmigable = Textos.PersonaSegundoApellido;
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
            // An empty second surname passes; "DE LA CRUZ" passes and " CRUZ" fails on the leading
            // space.
            ListadoValidacionesInternas.Add(new ExpresionRegularAttribute(ConstantesValidacionNegocio.ExpresionRegularNombrePersona));
        }
    }
}
