using System;
using NLog;

namespace Nortebex.Syllabus.Infrastructure.Logging
{
    /// <summary>
    /// Fábrica de bitácoras sobre NLog; los destinos se configuran en la sección nlog del archivo de
    /// configuración de la aplicación.
    /// </summary>
    public class NLogLoggerFactory : ILoggerFactory
    {
        public ILogger Create(Type type)
        {
            return Create(type.FullName);
        }

        public ILogger Create(string name)
        {
            return new NLogLogger(LogManager.GetLogger(name));
        }
    }

    /// <summary>
    /// Bitácora que delega en un Logger de NLog.
    /// </summary>
    public class NLogLogger : ILogger
    {
        private readonly Logger _logger;

        public NLogLogger(Logger logger)
        {
            _logger = logger;
        }

        public void Info(string message)
        {
            _logger.Info(message);
        }

        public void InfoFormat(string format, params object[] args)
        {
            _logger.Info(format, args);
        }

        public void DebugFormat(string format, params object[] args)
        {
            _logger.Debug(format, args);
        }

        public void Warn(string message)
        {
            _logger.Warn(message);
        }

        public void WarnFormat(string format, params object[] args)
        {
            _logger.Warn(format, args);
        }

        public void Error(string message)
        {
            _logger.Error(message);
        }

        public void Error(string message, Exception exception)
        {
            _logger.Error(exception, message);
        }
    }
}
