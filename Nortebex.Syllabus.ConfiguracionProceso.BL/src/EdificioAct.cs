/*
 * Saves one building (Edificio) inside a transaction and reports success through an
 * EdificioResultAct. Ejecutar starts a stopwatch and logs, calls Save on parametro.edificio inside
 * a TransactionScope and a SharedConnectionManager, completes the scope, then sets Ok and logs the
 * elapsed time.
 */
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Infrastructure.Logging;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework.Dal;
using System.Transactions;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    public class EdificioAct : IActividad<EdificioParamAct, EdificioResultAct>
    {
        #region Miembros
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(EdificioAct));
        #endregion

        #region Metodos
        /// <summary>
        /// Executed la actividad de Edificio
        /// </summary>
        /// <param name="parametro"></param>
        /// <returns></returns>
        public EdificioResultAct Ejecutar(EdificioParamAct parametro)
        {
            System.Diagnostics.Stopwatch stopwatch = System.Diagnostics.Stopwatch.StartNew();
            var result = new EdificioResultAct();
            log.InfoFormat("Inicio de la Actividad {0} : {1}", this.GetType(), stopwatch.Elapsed);
            
            // If Save throws, Complete is never reached, so disposing the scope rolls the
            // transaction back and the exception leaves Ejecutar. Ok is then never set to true and
            // no result is returned.
            using (var ts = new TransactionScope())
            {
                using (var mgr = new SharedConnectionManager())
                {
                    // Guardar Edificio
                    parametro.edificio.Save();
                }
                ts.Complete();
            }

            // Gestionar response
            result.Ok = true;
            log.InfoFormat("Tiempo de la Actividad {0} : {1}", this.GetType(), stopwatch.Elapsed);
            return result;
        }
        #endregion
    }
}
