/*
 * Derives directly from Exception, not from SyException, but mirrors its constructors, its
 * FriendlyMessage property and its ErrorGenerico default. Code that matches on SyException does
 * not cover it and needs a separate case.
 */
using System;

namespace Nortebex.Syllabus.Framework
{
    using System;

    [Serializable]
    public class SyExceptionFriendlyMessage : Exception, IException
    {
        public SyExceptionFriendlyMessage(string message, Exception innerException, string friendlyMessage)
            : base(message, innerException)
        {
            this.FriendlyMessage = friendlyMessage;
        }

        public string FriendlyMessage { get; set; }

        public SyExceptionFriendlyMessage(string message, string friendlyMessage)
            : base(message)
        {
            this.FriendlyMessage = friendlyMessage;
        }

        public SyExceptionFriendlyMessage()
        {
            this.FriendlyMessage = Recursos.ErrorGenerico;
        }
    }
}
