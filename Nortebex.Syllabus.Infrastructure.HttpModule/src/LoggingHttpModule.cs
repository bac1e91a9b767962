/*
 * Times every request from BeginRequest to EndRequest and logs its URL with the elapsed time. The
 * logger is resolved from the service locator on first use. The stopwatch and application are kept
 * per module instance, and ASP.NET gives each HttpApplication its own module instance.
 */
using System;
using System.Diagnostics;
using System.Web;
using CommonServiceLocator;
using Nortebex.Syllabus.Infrastructure.Logging;

namespace Nortebex.Syllabus.Infrastructure.HttpModule
{
    public class LoggingHttpModule : IHttpModule
    {
          ILogger _log;

         /// <summary>
         /// Resolving lazily defers the locator lookup until the first log line, not module
         /// initialization.
         /// </summary>
         ILogger log
        {
            get
            {
                if (_log == null)
                {
                    _log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(LoggingHttpModule));
                }
                return _log;
            }
        }


        private Stopwatch _watch;
        private HttpApplication _context;

        public void Init(HttpApplication context)
        {
            context.BeginRequest += new EventHandler(context_BeginRequest);
            context.EndRequest += new EventHandler(context_EndRequest);
            _context = context;
        }

        void context_EndRequest(object sender, EventArgs e)
        {
            _watch.Stop();
            log.InfoFormat("Tiempo del Request {0} : {1}", _context.Request.Url, _watch.Elapsed);
        }

        void context_BeginRequest(object sender, EventArgs e)
        {
            // A fresh stopwatch per request keeps timings from accumulating across requests.
            _watch = new Stopwatch();
            _watch.Start();
        }

        public void Dispose()
        {
        }
    }
}
