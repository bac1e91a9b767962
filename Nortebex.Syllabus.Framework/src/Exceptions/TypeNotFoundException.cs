/*
 * SyException that pairs an optional message with a resource string as its friendly text; Message
 * itself is not overridden.
 */
using System;

namespace Nortebex.Syllabus.Framework.Exceptions
{
    [Serializable]
    public class TypeNotFoundException : SyException
    {
        public TypeNotFoundException(string message) : base(message, Recursos.ErrorTipoNoEncontrado)
        {}
        
        public TypeNotFoundException()
        {
            FriendlyMessage = Recursos.ErrorTipoNoEncontrado;
        }
    }
}
