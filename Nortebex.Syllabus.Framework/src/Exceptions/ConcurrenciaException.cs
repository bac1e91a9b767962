/*
 * Exception whose Message always returns the concurrency resource text. A message passed to the
 * constructor reaches only the base constructor, together with that text.
 */
using System;

namespace Nortebex.Syllabus.Framework.Exceptions
{
    [Serializable]
    public class ConcurrenciaException : SyException
    {
        public override string Message
        {
            get
            {
                return Recursos.ErrorDeConcurrencia;
            }
        }
        public ConcurrenciaException(string message)
            : base(message, Recursos.ErrorDeConcurrencia)
        {
        }

        public ConcurrenciaException()
        {
            FriendlyMessage = Recursos.ErrorDeConcurrencia;
        }
    }
}
