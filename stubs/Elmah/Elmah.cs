// Stand-in for ELMAH: errors raised through ErrorSignal or logged to the default ErrorLog are
// kept in an in-memory log (the newest first), as ELMAH does when no other log is configured.
using System;
using System.Collections.Generic;
using System.Web;

namespace Elmah
{
    /// <summary>
    /// An error to log: the exception, when it happened and on which host.
    /// </summary>
    [Serializable]
    public class Error
    {
        public Error(Exception e)
        {
            Exception = e;
            Time = DateTime.Now;
            HostName = Environment.MachineName;
        }

        public Exception Exception { get; private set; }

        public DateTime Time { get; private set; }

        public string HostName { get; private set; }

        public string ApplicationName { get; set; }
    }

    /// <summary>
    /// The error log of the application, held in memory.
    /// </summary>
    public class ErrorLog
    {
        private static readonly ErrorLog Default = new ErrorLog();

        private readonly List<Error> _errores = new List<Error>();

        public string ApplicationName { get; set; }

        public static ErrorLog GetDefault(HttpContext context)
        {
            return Default;
        }

        public string Log(Error error)
        {
            error.ApplicationName = ApplicationName;
            lock (_errores)
            {
                _errores.Insert(0, error);
            }
            return Guid.NewGuid().ToString();
        }

        public IList<Error> GetErrors()
        {
            lock (_errores)
            {
                return _errores.ToArray();
            }
        }
    }

    /// <summary>
    /// Raises an error of the current request to the application's error log.
    /// </summary>
    public class ErrorSignal
    {
        private readonly HttpContext _context;

        private ErrorSignal(HttpContext context)
        {
            _context = context;
        }

        public static ErrorSignal FromCurrentContext()
        {
            return new ErrorSignal(HttpContext.Current);
        }

        public void Raise(Exception e)
        {
            var log = ErrorLog.GetDefault(_context);
            if (log.ApplicationName == null && _context != null)
            {
                log.ApplicationName = _context.Request.ApplicationPath;
            }
            log.Log(new Error(e));
        }
    }
}
