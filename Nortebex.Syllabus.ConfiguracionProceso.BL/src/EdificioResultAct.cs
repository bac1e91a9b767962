using System;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    public class EdificioResultAct : IActividadResultado
    {
        /// <summary>
        /// A new result starts as failed with no exception, so the activity has to set Ok itself.
        /// </summary>
        public EdificioResultAct()
        {
            this.Excepcion = null;
            this.Ok = false;
        }

        /// <summary>
        /// Estado que contiene si la actividad terminó satisfactoriamente
        /// </summary>
        public bool Ok { get; set; }

        /// <summary>
        /// Excepción en caso de fallo
        /// </summary>
        public Exception Excepcion { get; set; }
        /// <summary>
        /// Verificar si existe una Excepción que contiene la ejecución
        /// </summary>
        /// <returns></returns>
        public bool ExisteExcepcion()
        {
            // True only when an exception has been stored in Excepcion.
            return this.Excepcion == null ? false : true;
        }

    }
}
