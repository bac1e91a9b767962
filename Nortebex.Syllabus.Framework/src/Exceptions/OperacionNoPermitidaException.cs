/*
 * SyException whose friendly text is a resource string; the message constructor hands both to the
 * base, and Message is not overridden.
 */
using System;

namespace Nortebex.Syllabus.Framework.Exceptions
{
    [Serializable]
    public class OperacionNoPermitidaException : SyException
    {
        public OperacionNoPermitidaException(string message) : base(message,Recursos.ErrorOperacionNoPermitida)
        {
            
        }

        public OperacionNoPermitidaException()
        {
            FriendlyMessage = Recursos.ErrorOperacionNoPermitida;
        }
    }
}
