/*
 * Builds an Id and a text code from a named database sequence, for buildings or for classrooms.
 */
using System;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    public class GenerarCodigoAutomatico
    {
        public static GenerarCodigoAutomatico CodigoEdificio()
        {
            var generador = new GenerarCodigoAutomatico();
            // Each call runs GetSecuenciaCmd once; for example, sequence 7 gives "EDIFICIO_7".
            var secuencia = GetSecuenciaCmd.Execute("SSGA_EDIFICIO");
            generador.secuencia = secuencia;
            generador.codigoGenerado = "EDIFICIO_" + secuencia;
            return generador;
        }

        public static GenerarCodigoAutomatico CodigoAula()
        {
            var generador = new GenerarCodigoAutomatico();
            var secuencia = GetSecuenciaCmd.Execute("SSGA_AULA");
            generador.secuencia = secuencia;
            // Classroom codes are only an underscore plus the number; for example, sequence 42
            // gives "_42". EdificioAula.InitializeValues stores both values.
            generador.codigoGenerado = "_" + secuencia;
            return generador;
        }

        /// <summary>
        /// Public fields that are filled by the two factories above.
        /// </summary>
        public int secuencia;
        public string codigoGenerado;
    }
}
