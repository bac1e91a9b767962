using System;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{

    /// <summary>
    /// Excepción para referencias.
    /// </summary>
    [Serializable]
    public class ReferenciaException : SyException
    {
        /// <summary>
        /// Mensaje de la excepción.
        /// </summary>
        public override string Message
        {
            get
            {
                // The message always comes from the resource text, whatever message the base
                // exception holds.
                return Mensajes.ErrorDeReferencia;
            }
        }
    }
}
