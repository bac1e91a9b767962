/*
 * NServiceBus message carrying one email's sender, recipients, subject and content, plus the SMTP
 * host and the time the message was created.
 */
using System.Collections.Generic;
using NServiceBus;
using System;

namespace Nortebex.Syllabus.Framework
{
    public class EmailDeliveryMessage:IMessage
    {
        #region Propiedades para el Email
        public string Sender { get; set; }
        public List<string> Recipients { get; set; }
        public string Subject { get; set; }
        public string EmailContent { get; set; }
        #endregion

        #region Propiedades para la Cola
        public string Host { get; set; }
        public DateTime SentDate { get; set; }
        #endregion
    }
}
