/*
 * Exception whose Message always returns the CuentaInactivaException resource, ignoring any
 * message passed in. Both constructors also set FriendlyMessage to that text, and the
 * friendly-message filter shows Message as an Error.
 */
using System;

namespace Nortebex.Syllabus.Framework
{
    [Serializable]
    public class CuentaUsuarioInactivaAccessException : SyException
    {
        public override string Message
        {
            get { return Recursos.CuentaInactivaException; }
        }

        public CuentaUsuarioInactivaAccessException()
        {
            this.FriendlyMessage = Recursos.CuentaInactivaException;
        }

        public CuentaUsuarioInactivaAccessException(string message)
            : base(message,Recursos.CuentaInactivaException)
        {
        }
    }
}
