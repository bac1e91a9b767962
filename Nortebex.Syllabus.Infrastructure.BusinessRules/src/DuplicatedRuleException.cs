using Nortebex.Syllabus.Recursos.BL;
using Nortebex.Syllabus.Framework;
using System;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules
{
    /// <summary>
    /// Es lanzado cuando el motor de reglas detecta que existe una regla duplicada en el motor de reglas, por tal razón
    /// el flujo de trabajo es interrumpido y no se ejecuta ninguna regla.
    /// </summary>
    public class DuplicatedRuleException : SyException
    {
        /// <summary>
        /// Inicializa una nueva instancia de la clase Nortebex.Syllabus.Infrastructure.BusinessRules.DuplicateRuleException especificando un mensaje descriptivo del error.
        /// </summary>
        public DuplicatedRuleException()
        {
            // Only this parameterless constructor sets the friendly message, taken from the
            // localized resources. The overloads that take a message leave it for the base class
            // to handle.
            FriendlyMessage = Mensajes.ReglaDuplicada;
        }

        /// <summary>
        /// Inicializa una nueva instancia de la clase Nortebex.Syllabus.Infrastructure.BusinessRules.DuplicateRuleException especificando un mensaje descriptivo del error.
        /// </summary>
        /// <param name="message">Mensaje personalizado.</param>
        public DuplicatedRuleException(string message)
            : base(message, null, string.Empty)
        { }

        /// <summary>
        /// Inicializa una nueva instancia de la clase Nortebex.Syllabus.Infrastructure.BusinessRules.DuplicateRuleException con un mensaje de error y un referencia a la excepcion interna que causó la excepción actual.
        /// </summary>
        /// <param name="message">Mensaje personalizado.</param>
        /// <param name="inner">Excepción interna.</param>
        public DuplicatedRuleException(string message,
                                       Exception inner)
            : base(message, inner, string.Empty)
        { }
    }
}
