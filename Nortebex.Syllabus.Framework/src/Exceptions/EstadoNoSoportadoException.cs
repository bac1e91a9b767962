/*
 * Exception for an unsupported state. Both constructors set the same fixed friendly text, and the
 * one-argument form also keeps the given technical message.
 */
using Nortebex.Syllabus.Framework;

namespace Nortebex.Syllabus.Framework.Exceptions
{
    using System;

    [Serializable]
    public class EstadoNoSoportadoException : SyException
    {
        public EstadoNoSoportadoException(string message)
            : base(message, "Estado no soportado por la solicitud")
        {
            
        }

        public EstadoNoSoportadoException()
        {
            this.FriendlyMessage = "Estado no soportado por la solicitud";
        }
    }
}
