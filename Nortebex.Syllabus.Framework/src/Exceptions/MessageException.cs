/*
 * NServiceBus message carrying an exception together with the handling result computed for it.
 */
namespace Nortebex.Syllabus.Framework.Exceptions
{
    using System;
    using NServiceBus;

    public class MessageException:IMessage
    {
        public HandleExceptionResult Result { get; set; }

        public Exception Exception { get; set; }
    }
}
