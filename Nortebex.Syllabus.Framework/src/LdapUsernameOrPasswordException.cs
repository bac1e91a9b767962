/*
 * Exception whose Message always returns the NombreUsuarioContraseñaIncorrecto resource, ignoring
 * any message passed in. Both constructors also set FriendlyMessage to that text, and the filter
 * shows Message as an Error.
 */
using System;

namespace Nortebex.Syllabus.Framework
{
    [Serializable]
    public class LdapUsernameOrPasswordException : SyException
    {
        public override string Message
        {
            get { return Recursos.NombreUsuarioContraseñaIncorrecto; }
        }

        public LdapUsernameOrPasswordException(string message)
            : base(message, Recursos.NombreUsuarioContraseñaIncorrecto)
        {
        }

        public LdapUsernameOrPasswordException()
        {
            this.FriendlyMessage = Recursos.NombreUsuarioContraseñaIncorrecto; 
        }
    }
}
