/*
 * FriendlyMessage comes from a resource string, and Message is overridden to return that same
 * string even when a different message was passed to the constructor.
 */
using System;

namespace Nortebex.Syllabus.Framework.Exceptions
{
    [Serializable]
    public class PaginacionMaximoValorException : SyException
    {
        public PaginacionMaximoValorException(string message)
            : base(message, Recursos.ErrorDePaginacionMaximoValor)
        {
        }

        public PaginacionMaximoValorException()
        {
            FriendlyMessage = Recursos.ErrorDePaginacionMaximoValor;
        }

        public override string Message
        {
            get
            {
                return Recursos.ErrorDePaginacionMaximoValor;
            }
        }
    }
}
