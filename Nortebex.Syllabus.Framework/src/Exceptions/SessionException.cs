/*
 * Exception whose constructors both set FriendlyMessage to the SesionTermino resource; the
 * one-argument form also keeps a technical message.
 */
using Nortebex.Syllabus.Framework;

namespace Nortebex.Syllabus.Framework.Exceptions
{
    using System;

    [Serializable]
    public class SessionException : SyException
    {
        public SessionException(string message)
            : base(message, Recursos.SesionTermino)
        {
            
        }

        public SessionException()
        {
            this.FriendlyMessage = Recursos.SesionTermino;
        }
    }
}
