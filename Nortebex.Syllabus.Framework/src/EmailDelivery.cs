/*
 * Sends a high-priority HTML email by SMTP to port 25 of the given host; the single-recipient
 * overload wraps the address in a list.
 */
using System.Collections.Generic;
using System.Net.Mail;

namespace Nortebex.Syllabus.Framework
{
    public class EmailDelivery : IEmailDelivery
    {
        public bool SendMessage(string from, string to, string subject, string message, string host)
        {
            var recipients = new List<string>() { to };
            return SendMessage(@from, recipients, subject, message, host);
        }

        public bool SendMessage(string from, List<string> recipients, string subject, string message, string host)
        {
            var msg = new MailMessage { Priority = MailPriority.High, IsBodyHtml = true };
            msg.Subject = subject;
            msg.From = new MailAddress(from);
            msg.Body = message;
            recipients.ForEach(x => msg.To.Add(x));

            var smtpClient = new SmtpClient(host, 25);

            smtpClient.Send(msg);

            // Returns true whenever Send does not throw; address and SMTP errors propagate to the
            // caller.
            return true;
        }

        
    }
}
