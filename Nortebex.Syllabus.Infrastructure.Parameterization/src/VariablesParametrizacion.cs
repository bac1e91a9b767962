/*
 * Gathers, in one place, the string keys under which parameter values for the validation rules are
 * named.
 */
#region Referencias


#endregion

namespace Nortebex.Syllabus.Infrastructure.Parameterization
{
    /// <summary>
    /// Claves de los parámetros usados por los algoritmos de validación
    /// </summary>
    public class VariablesParametrizacion
    {
        /// <summary>
        /// This is the only const here, so its value is copied into callers when they compile,
        /// while the static fields below are read when the code runs.
        /// </summary>
        public const string NUMERO_MAX_CREDITOS_OR_COMPONENTES = "NUMAXCREDORCOMP";
        #region Claves de parametrización

        /// <summary>
        /// These fields are static and not readonly, so any code can reassign them, and each use
        /// reads whatever value they hold at that moment.
        /// </summary>
        public static string SOLICITUD_MATRICULA_ACTUAL = "solicitudMatricula";
        public static string SOLICITUDES_MATRICULA_ANTERIORES = "solicitudesMatricula";
        public static string HORARIOS_COMPONENTES = "horariosComponentes";
        public static string MODALIDAD = "MOD";
        public static string NIVEL_ACADEMICO = "NAC";
        public static string SISTEMA_ESTUDIOS = "SISTEMAESTUDIO";
        public static string TIPO_VALIDACION = "TIPOVALIDACION";
        public static string NIVEL_RESTRICCION = "NIVELRESTRIC";
        public static string CONSUME_CUPOS_ADMISION = "ADMISIONCUPOS";
        public static string MAXIMO_HORAS_CRUCE = "MAXHORPERMICRUC";
        public static string NUMERO_COMPONENTES_CRUCE = "CRUCEHORARIO";
        public static string NUMERO_PROGRAMAS_ACADEMICOS = "NUMPROACT";
        public static string VARIACION_IDENTIFICADOR = "VARPROACADEMICO";

        public static string APLICA_PRIMERA_MATRICULA = "APLPRIMMAT";
        #endregion
    }
}
