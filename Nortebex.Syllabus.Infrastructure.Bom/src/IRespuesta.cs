using System;

namespace Nortebex.Syllabus.Infrastructure.Bom
{
    /// <summary>
    /// Respuesta de la ejecución de una regla de validación: el valor y el tipo con que se generó.
    /// </summary>
    public interface IRespuesta
    {
        /// <summary>
        /// Tipo del valor de la respuesta.
        /// </summary>
        Type Tipo { get; set; }

        /// <summary>
        /// Valor de la respuesta.
        /// </summary>
        object Valor { get; set; }
    }
}
