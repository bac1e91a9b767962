using Nortebex.Syllabus.Recursos.BL;
using Nortebex.Syllabus.Framework;
using System;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules
{
    /// <summary>
    /// Es lanzado cuando el directorio que almacena los archivos de las reglas no es encontrado.
    /// </summary>
    public class RuleDirectoryNotFoundException : SyException
    {
        /// <summary>
        /// Inicializa una nueva instancia de la clase Nortebex.Syllabus.Infrastructure.BusinessRules.RuleDirectoryNotFoundException especificando un mensaje descriptivo del error.
        /// </summary>
        public RuleDirectoryNotFoundException()
        {
            // The friendly message comes from the localized resources. RuleEngine throws this
            // parameterless form when the configured path does not exist.
            FriendlyMessage = Mensajes.DirectorioReglasNoExiste;
        }

        /// <summary>
        /// Inicializa una nueva instancia de la clase Nortebex.Syllabus.Infrastructure.BusinessRules.RuleDirectoryNotFoundException especificando un mensaje descriptivo del error.
        /// </summary>
        /// <param name="message">Mensaje personalizado.</param>
        public RuleDirectoryNotFoundException(string message)
            : base(message, null, string.Empty)
        { }

        /// <summary>
        /// Inicializa una nueva instancia de la clase Nortebex.Syllabus.Infrastructure.BusinessRules.RuleDirectoryNotFoundException con un mensaje de error y un referencia a la excepcion interna que causó la excepción actual.
        /// </summary>
        /// <param name="message">Mensaje personalizado.</param>
        /// <param name="inner">Excepción interna.</param>
        public RuleDirectoryNotFoundException(string message,
                                              Exception inner)
            : base(message, inner, string.Empty)
        { }
    }
}
