/*
 * Wraps another IManejadorExcepciones and forwards its properties unchanged. Each HandleException
 * call is timed with a Stopwatch, then the exception message and elapsed time are logged at info
 * level through a logger created once for this type.
 */
using System.Diagnostics;
using CommonServiceLocator;
using Nortebex.Syllabus.Infrastructure.Logging;

namespace Nortebex.Syllabus.Framework
{
    public class DecoratorManejadorExcepcionesPerformanceCounter:IManejadorExcepciones
    {
        /// <summary>
        /// Resolved during type initialization, so the service locator must be configured before
        /// this class is first used.
        /// </summary>
        private static readonly ILogger log = ServiceLocator.Current
                                                 .GetInstance<ILoggerFactory>()
                                                 .Create(typeof(DecoratorManejadorExcepcionesPerformanceCounter));
        private IManejadorExcepciones _manejadorExcepciones;

        public DecoratorManejadorExcepcionesPerformanceCounter(IManejadorExcepciones manejadorExcepciones)
        {
            _manejadorExcepciones = manejadorExcepciones;
        }

        public string Mensaje { get {return _manejadorExcepciones.Mensaje;} }

        public System.Exception InnerException
        {
            get { return _manejadorExcepciones.InnerException; }
        }

        public System.Exception Exception
        {
            get { return _manejadorExcepciones.Exception; }
        }

        public HandleExceptionResult HandleException(System.Exception exception)
        {
            var stopwatch = Stopwatch.StartNew();

            HandleExceptionResult  resulthHandleException = _manejadorExcepciones.HandleException(exception);

            stopwatch.Stop();
            // Logged only when the inner handler returns normally; if it throws, nothing is
            // logged.
            log.InfoFormat("Tiempo del HandleException {0} : {1}", exception.Message, stopwatch.Elapsed);

            return resulthHandleException;
        }
    }
}
