using System;

namespace Nortebex.Syllabus.Infrastructure.Logging
{
    /// <summary>
    /// Bitácora de una clase: mensajes informativos, de depuración, advertencias y errores.
    /// </summary>
    public interface ILogger
    {
        void Info(string message);

        void InfoFormat(string format, params object[] args);

        void DebugFormat(string format, params object[] args);

        void Warn(string message);

        void WarnFormat(string format, params object[] args);

        void Error(string message);

        void Error(string message, Exception exception);
    }
}
