/*
 * Exception carrying a resource string as its friendly text, optionally with a message that is
 * passed along with it to the base constructor.
 */
using System;

namespace Nortebex.Syllabus.Framework.Exceptions
{
    [Serializable]
    public class UsuarioNoExistenteException : SyException
    {
        public UsuarioNoExistenteException(string message)
            : base(message, Recursos.ErrorUsuarioNoExiste)
        {
        }

        public UsuarioNoExistenteException()
        {
            FriendlyMessage = Recursos.ErrorUsuarioNoExiste;
        }
    }
}
