using Nortebex.Syllabus.Recursos.BL;
using Nortebex.Syllabus.Framework;
using System;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules
{
    /// <summary>
    /// Es lanzado cuando el motor de reglas detecta que se está intenado evaluar una regla que no existe, por tal razón
    /// el flujo de trabajo es interrumpido y no se ejecuta ninguna regla.
    /// </summary>
    public class NonExistingRuleException : SyException
    {
        /// <summary>
        /// Inicializa una nueva instancia de la clase Nortebex.Syllabus.Infrastructure.BusinessRules.NonExistingRuleException especificando un mensaje descriptivo del error.
        /// </summary>
        public NonExistingRuleException()
        {
            // Only this parameterless constructor sets the friendly message. RuleStatements.On
            // throws through this form when no rule matches the requested name.
            FriendlyMessage = Mensajes.ReglaNoExistente;
        }

        /// <summary>
        /// Inicializa una nueva instancia de la clase Nortebex.Syllabus.Infrastructure.BusinessRules.NonExistingRuleException especificando un mensaje descriptivo del error.
        /// </summary>
        /// <param name="message">Mensaje personalizado.</param>
        public NonExistingRuleException(string message)
            : base(message, null, string.Empty)
        { }

        /// <summary>
        /// Inicializa una nueva instancia de la clase Nortebex.Syllabus.Infrastructure.BusinessRules.NonExistingRuleException con un mensaje de error y un referencia a la excepcion interna que causó la excepción actual.
        /// </summary>
        /// <param name="message">Mensaje personalizado.</param>
        /// <param name="inner">Excepción interna.</param>
        public NonExistingRuleException(string message,
                                        Exception inner)
            : base(message, inner, string.Empty)
        { }
    }
}
