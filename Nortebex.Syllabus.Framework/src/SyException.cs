/*
 * Base exception that pairs a technical Message with a separate user-facing FriendlyMessage. The
 * parameterless constructor falls back to the ErrorGenerico resource, while the other constructors
 * store the friendly text exactly as given.
 */
using Nortebex.Syllabus.Framework;

namespace Nortebex.Syllabus.Framework
{
    using System;

    [Serializable]
    public class SyException : Exception, IException
    {
        public SyException(string message, Exception innerException,String friendlyMessage)
            : base(message, innerException)
        {
            this.FriendlyMessage = friendlyMessage;
        }

        public string FriendlyMessage { get; set; }

        public SyException(string message, String friendlyMessage)
            : base(message)
        {
            this.FriendlyMessage = friendlyMessage;
        }

        public SyException()
        {
            this.FriendlyMessage = Framework.Recursos.ErrorGenerico;
        }
    }
}
