/*
 * Sends a message through a given host, either to one recipient or to a list, and returns a
 * boolean for each send.
 */
using System.Collections.Generic;

namespace Nortebex.Syllabus.Framework
{
    public interface IEmailDelivery
    {
        bool SendMessage(string from, string to, string subject, string message, string host);
        bool SendMessage(string from, List<string> recipients, string subject, string message, string host);
    }
}
