/*
 * Wraps the four execute calls of the decorated database in a timer and writes the command text
 * and the elapsed time to the log. All other members pass straight through the base decorator.
 */
using System;
using System.Data;
using System.Diagnostics;
using CommonServiceLocator;
using Csla.Data;
using Nortebex.Syllabus.Infrastructure.Logging;

namespace Nortebex.Syllabus.Framework.Dal
{
    /// <summary>
    /// Registra en la bitácora el tiempo de cada procedimiento que se ejecuta.
    /// </summary>
    public class DecoratorDatabasePerformanceCounter : DecoratorDatabase
    {
        /// <summary>
        /// Resolved once, when the type is first used, so the service locator must already be
        /// configured by then.
        /// </summary>
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(DecoratorDatabasePerformanceCounter));

        public DecoratorDatabasePerformanceCounter(IDatabase database)
            : base(database)
        {
        }

        public override int ExecuteNonQuery(IDbCommand command)
        {
            return Medir(command, () => base.ExecuteNonQuery(command));
        }

        public override object ExecuteScalar(IDbCommand command)
        {
            return Medir(command, () => base.ExecuteScalar(command));
        }

        public override IDataReader ExecuteDataReader(IDbCommand command)
        {
            return Medir(command, () => base.ExecuteDataReader(command));
        }

        public override SafeDataReader ExecuteSafeDataReader(IDbCommand command)
        {
            return Medir(command, () => base.ExecuteSafeDataReader(command));
        }

        /// <summary>
        /// Times only the call itself: for the reader methods that is running the procedure and
        /// getting the reader back, not reading the rows. If the call throws, nothing is logged.
        /// </summary>
        private static T Medir<T>(IDbCommand command, Func<T> ejecutar)
        {
            var stopwatch = Stopwatch.StartNew();
            T resultado = ejecutar();
            stopwatch.Stop();
            // Elapsed is a TimeSpan, for example 00:00:01.2500000 for one and a quarter seconds.
            log.InfoFormat("Tiempo del procedimiento {0} : {1}", command.CommandText, stopwatch.Elapsed);
            return resultado;
        }
    }
}
