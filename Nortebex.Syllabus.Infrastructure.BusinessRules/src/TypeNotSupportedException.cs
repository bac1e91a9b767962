using Nortebex.Syllabus.Recursos.BL;
using Nortebex.Syllabus.Framework;
using System;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules
{
    /// <summary>
    /// Es lanzado cuando el motor de reglas intenta comparar entidades que tienen tipos distintos, lo cual produce un conflicto en el motor y
    /// por ende se interrumpe el flujo de ejecución de reglas.
    /// </summary>
    public class TypeNotSupportedException : SyException
    {
        /// <summary>
        /// Inicializa una nueva instancia de la clase Nortebex.Syllabus.Infrastructure.BusinessRules.TypeNotSupportedException especificando un mensaje descriptivo del error.
        /// </summary>
        public TypeNotSupportedException()
        {
            // RuleArgument throws this parameterless form from IsEmpty and IsEqualTo, so callers
            // receive the localized message about an unsupported type.
            FriendlyMessage = Mensajes.MotorReglasTipoNoSoportado;
        }

        /// <summary>
        /// Inicializa una nueva instancia de la clase Nortebex.Syllabus.Infrastructure.BusinessRules.TypeNotSupportedException especificando un mensaje descriptivo del error.
        /// </summary>
        /// <param name="message">Mensaje personalizado.</param>
        public TypeNotSupportedException(string message)
            : base(message, null, string.Empty)
        { }

        /// <summary>
        ///  Inicializa una nueva instancia de la clase Nortebex.Syllabus.Infrastructure.BusinessRules.TypeNotSupportedException con un mensaje de error y un referencia a la excepcion interna que causó la excepción actual.
        /// </summary>
        /// <param name="message">Mensaje personalizado.</param>
        /// <param name="inner">Excepción interna.</param>
        public TypeNotSupportedException(string message,
                                         Exception inner)
            : base(message, inner, string.Empty)
        { }
    }
}
