using Nortebex.Syllabus.Recursos.BL;
using Nortebex.Syllabus.Framework;
using System;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules
{
    /// <summary>
    /// Excepción lanzada si se produce un error interno en el motor de reglas.
    /// </summary>
    public class RuleEngineException : SyException
    {
        /// <summary>
        /// Inicializa una nueva instancia de la clase Nortebex.Syllabus.Infrastructure.BusinessRules.RuleEngineException.
        /// </summary>
        public RuleEngineException()
        {
            // This is the generic localized message for the engine. Only the parameterless form
            // assigns it; the overloads pass their message to the base instead.
            FriendlyMessage = Mensajes.MotorReglasErrorGenerico;
        }

        /// <summary>
        /// Inicializa una nueva instancia de la clase Nortebex.Syllabus.Infrastructure.BusinessRules.RuleEngineException especificando un mensaje descriptivo del error.
        /// </summary>
        /// <param name="message">Mensaje personalizado.</param>
        public RuleEngineException(string message)
            : base(message, null, string.Empty)
        { }

        /// <summary>
        /// Inicializa una nueva instancia de la clase Nortebex.Syllabus.Infrastructure.BusinessRules.RuleEngineException con un mensaje de error y un referencia a la excepcion interna que causó la excepción actual.
        /// </summary>
        /// <param name="message">Mensaje personalizado.</param>
        /// <param name="inner">Excepción interna.</param>
        public RuleEngineException(string message,
                                   Exception inner)
            : base(message, inner, string.Empty)
        { }
    }
}
