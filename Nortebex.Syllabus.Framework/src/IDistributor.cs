namespace Nortebex.Syllabus.Framework
{
    /// <summary>
    /// Sends a message and reports success as a bool.
    /// </summary>
    public interface IDistributor
    {
        /// <summary>
        /// Envía un mensaje
        /// </summary>
        bool SendMessage(string from, string to, string subject, string message);
    }
}
