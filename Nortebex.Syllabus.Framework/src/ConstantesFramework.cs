/*
 * Shared string values and keys for the framework: one-letter codes for true/false and
 * active/inactive, their display text, session claim and state names, and configuration keys for
 * the system code, channel, storage container, messaging, performance counters and data-access
 * command logging.
 */
namespace Nortebex.Syllabus.Framework
{
    /// <summary>
    /// Constantes usadas en la el Framework
    /// </summary>
    public class ConstantesFramework
    {
        /// <summary>
        /// "S" and "N" are the stored forms of a boolean, while "A" and "I" below are the stored
        /// forms of an active state.
        /// </summary>
        public const string VALOR_VERDAD = "S";
        public const string VALOR_FALSO = "N";

        /// <summary>
        /// Unlike the neighbouring constants, these are mutable static fields, so they are read at
        /// run time and are not inlined into callers.
        /// </summary>
        public static string REPRESENTACION_ACTIVO = "Activo";
        public static string REPRESENTACION_INACTIVO = "Inactivo";

        public const string VALOR_ACTIVO = "A";
        public const string VALOR_INACTIVO = "I";

        public const string SESIONCREADA = "sesioncreada";
        public const string ROL = "rolid";
        public const string SESIONID = "sesionid";
        public const string CATALOGO_ESTADO_SESION = "ESTADOSESION";
        public const string ESTADO_SESION_ACTIVA = "ACTIVA";
        public const string ESTADO_SESION_FINALIZADA = "FINALIZADA";

        public const string CODIGO_SISTEMA = "Syllabus.Sistema.Code";
        public const string CANAL_APLICACION = "Syllabus.Sistema.Channel";

        public const string PARAMETRO_SEGURIDAD_APLICAR_PERMISOS_ROL_ACTIVO = "PERMISOS_ROL_ACTIVO";

        public const string ALMACENAMIENTO_RUTA_WEB_CONTENEDOR_PRINCIPAL = "Nortebex.Syllabus.Almacenamiento.ContenedorGlobalWeb";

        public static string NSERVICE_BUS_LOG4_ENABLED = "Nortebex.Syllabus.NServiceBus.Log4Enabled";
        public static string NSERVICE_BUS_TRANSACTION_ENABLED = "Nortebex.Syllabus.NServiceBus.TransactionEnabled";
        public const string APLICAR_CONTADORES_PERFORMANCE = "Syllabus.PerformanceCounter.Apply";
        public const string DAL_APLICAR_LOG_COMMAND = "Syllabus.Dal.LogCommand";
        
    }
}
