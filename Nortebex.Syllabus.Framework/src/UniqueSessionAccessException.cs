/*
 * Exception whose Message always returns the SesionUnicaExcepcion resource, ignoring any message
 * passed in. Both constructors also set FriendlyMessage to that text, and the filter shows Message
 * as an Error.
 */
using Nortebex.Syllabus.Framework;
using System;

namespace Nortebex.Syllabus.Framework
{
    [Serializable]
    public class UniqueSessionAccessException : SyException
    {
        public override string Message
        {
            get { return Recursos.SesionUnicaExcepcion; }
        }

        public UniqueSessionAccessException()
        {
            this.FriendlyMessage = Recursos.SesionUnicaExcepcion;
        }

        public UniqueSessionAccessException(string message)
            : base(message, Recursos.SesionUnicaExcepcion)
        {
        }
    }
}
