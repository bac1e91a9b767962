/*
 * Thrown by the editable list bases on a rejected insertion; a message passed in replaces the
 * resource text as FriendlyMessage.
 */
using System;

namespace Nortebex.Syllabus.Framework.Exceptions
{
    [Serializable]
    public class ItemDuplicadoException : SyException
    {
        public ItemDuplicadoException()
        {
            FriendlyMessage = Recursos.ErrorItemDuplicado;
        }

        public ItemDuplicadoException(string message)
        {
            FriendlyMessage = message;
        }
    }
}
