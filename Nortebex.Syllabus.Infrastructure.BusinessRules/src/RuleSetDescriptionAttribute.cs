using System;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules
{
    /// <summary>
    /// Permite agregar una descripción detallada de lo que hará la regla (conjunto de reglas) o motor de reglas.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class RuleSetDescriptionAttribute : Attribute
    {
        /// <summary>
        /// Stored once at construction and never reassigned, so the description read back through
        /// Description is exactly what was passed to the attribute.
        /// </summary>
        private readonly string _description;

        /// <summary>
        /// Inicializa una nueva instancia de la clase Nortebex.Syllabus.Infrastructure.BusinessRules.RuleSetDescriptionAttribute con un mensaje de descripción.
        /// </summary>
        /// <param name="description">Detalle descriptivo del propósito de la regla.</param>
        public RuleSetDescriptionAttribute(string description)
        {
            // Null is accepted here; the engine shows its own placeholder text only when the
            // attribute is absent, not when the description is null.
            _description = description;
        }

        /// <summary>
        /// Obtiene la descripción de la regla (conjunto de reglas).
        /// </summary>
        public string Description
        {
            get { return _description; }
        }
    }
}
