using System.ComponentModel.DataAnnotations;

namespace Nortebex.Syllabus.Framework.Validations
{
    /// <summary>
    /// Definición de una validación compuesta
    /// </summary>
    public interface IValidacionCompuesta
    {
        /// <summary>
        /// The validator currently active inside the composite validation.
        /// </summary>
        ValidationAttribute ValidadorActivo { get; set; }
        /// <summary>
        /// Agrega las validaciones necesarias a las propiedades de la validación compuesta
        /// </summary>
        void AgregarValidacionesInternas();
    }
}
