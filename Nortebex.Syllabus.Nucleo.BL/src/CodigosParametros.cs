#region Referencias

using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Csla.Base;

#endregion

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Contiene los codigos de los parámetros.
    /// </summary>
    public static class CodigosParametros
    {
        #region Constantes

        /// <summary>
        /// Parameter codes are keys passed to IServicioParametro.GetValueParameter; a change must
        /// match the stored parameter code.
        /// </summary>
        public const string RESPONSABILIDAD_OFERTA = "RESP_OFERTA";

        /// <summary>
        /// This constant has the same value as RESPONSABILIDAD_OFERTA, so both read the same
        /// parameter.
        /// </summary>
        public const string RESPONSABILIDADO_TIPO_FERTA = "RESP_OFERTA";

        /// <summary>
        /// Tamaño máximo de página para las grillas
        /// </summary>
        public const string PARAMETRO_TAMAÑO_PAGINA_GRILLAS = "TAMAÑO_PAGINA_GRILLA";

        /// <summary>
        /// Máxima fecha de entrega de requisitos
        /// </summary>
        public const string PARAMETRO_ENTREGA_MAXIMA_REQUISITOS = "FECHA_MAX_REQUISITOS";

        /// <summary>
        /// Tamaño predeterminado de los controles grillas.
        /// </summary>
        public const string PARAMETRO_ALTO_GRILLAS = "ALTO_GRILLAS";

        /// <summary>
        /// Máximo número de páginas que may=puede tener una grilla
        /// </summary>
        public const string PARAMETRO_NUMERO_PAGINAS_MAXIMO = "NUMERO_PAGINAS_MAXIM";

        /// <summary>
        /// Máximo número de páginas que puede tener la grilla: padre siendo mayor estricto
        /// </summary>
        public const string PARAMETRO_NUMERO_PAGINAS_MAX_MAYOR = "NUMERO_PAGINAS_MAX_M";

        /// <summary>
        /// Tamaño máximo de paginación
        /// </summary>
        public const string PARAMETRO_TAMAÑO_MAXIMO_PAGINACION = "TAMAÑO_MAXIMO_PAGINA";

        /// <summary>
        /// Parámetro del número de ciclos académicos de inicio.
        /// </summary>
        public const string PARAMETRO_ANIO_CICLO_ACADEMICO = "ANIO_CICLO_ACADEMICO";

        /// <summary>
        /// Parámetro del número mínimo de ciclo que se puede crear.
        /// </summary>
        public const string PARAMETRO_ANIO_CICLO_MINIMO = "ANIO_CICLO_MINIMO";

        /// <summary>
        /// Código de la base organizacional del ldap. Por defecto ocupa OU.
        /// </summary>
        public const string PARAMETRO_LDAP_BASE_ORGANIZACIONAL = "LDAP_BASE_ORG";
        /// <summary>
        /// Código del dominio del ldap en formato DC.
        /// </summary>
        public const string PARAMETRO_LDAP_DOMINIO = "LDAP_DOMINIO";
        /// <summary>
        /// Código del puerto del ldap.
        /// </summary>
        public const string PARAMETRO_LDAP_PUERTO = "LDAP_PUERTO";

        /// <summary>
        /// Código del valor de la OU con la que se creará el usuario.
        /// </summary>
        public const string PARAMETRO_LDAP_UNIDAD_USUARIOS = "LDAP_UNIDAD_USUARIOS";
        /// <summary>
        /// Código del usuario que tiene los suficientes permisos para hacer consultas en el ldap.
        /// </summary>
        public const string PARAMETRO_LDAP_USUARIO_DN = "LDAP_USUARIO_DN";
        /// <summary>
        /// Codigo de la contraseña para que el usuario que tiene permisos en el ldap se pueda autenticar.  
        /// </summary>
        public const string PARAMETRO_LDAP_PASS_DN = "LDAP_PASS_DN";

        /// <summary>
        /// IP del servidor ldap
        /// </summary>
        public const string PARAMETRO_LDAP_IP_SERVIDOR = "LDAP_IP_SERVIDOR";

        /// <summary>
        /// Código del dominio para la conexión con el lif.
        /// </summary>
        public const string PARAMETRO_RS_DOMINIO = "RS_DOMINIO";

        /// <summary>
        /// Código del usuario para la conexión con el lif.
        /// </summary>
        public const string PARAMETRO_RS_USUARIO = "RS_USUARIO";
        /// <summary>
        /// Código de la contraseña en la que el usuario se puede conectar con el lif(reporte server)
        /// </summary>
        public const string PARAMETRO_RS_CONTRASENIA = "RS_CONTRASENA";

        /// <summary>
        /// Ruta de los recursos
        /// </summary>
        public const string RUTA_RECURSOS = "RUTA_RECURSOS";

        /// <summary>
        /// Código de la duración de un periodo mensual.
        /// </summary>
        public const string DURACION_MENSUAL = "MENSUAL";

        /// <summary>
        /// Código de la duración de un periodo Bimestral.
        /// </summary>
        public const string DURACION_BIMESTRAL = "BIMESTRAL";

        /// <summary>
        /// Código de la duración de un periodo Trimestral.
        /// </summary>
        public const string DURACION_TRIMESTRAL = "TRIMESTRAL";

        /// <summary>
        /// Código de la duración de un periodo Semestral.
        /// </summary>
        public const string DURACION_SEMESTRAL = "SEMESTRAL";

        /// <summary>
        /// Código de la duración de un periodo Anual.
        /// </summary>
        public const string DURACION_ANUAL = "ANUAL";

        /// <summary>
        /// Numero de dias en un mensual.
        /// </summary>
        public const int DURACION_DIAS_MENSUAL = 20;
        /// <summary>
        /// Numero de dias en un bimestral.
        /// </summary>
        public const int DURACION_DIAS_BIMESTRAL = 40;
        /// <summary>
        /// Numero de dias en un trimestral.
        /// </summary>
        public const int DURACION_DIAS_TRIMESTRAL = 60;
        /// <summary>
        /// Numero de dias en un semestral.
        /// </summary>
        public const int DURACION_DIAS_SEMESTRAL = 120;
        /// <summary>
        /// Numero de dias en un anual.
        /// </summary>
        public const int DURACION_DIAS_ANUAL = 240;


        /// <summary>
        /// Parameter codes for an admin user and password.
        /// </summary>
        public const string PARAMETRO_ADMIN_BR = "ADMINBR";

        public const string PARAMETRO_ADMIN_PASS_BR = "PASSBR";

        /// <summary>
        /// Código del parámetro de la ruta de los archivos temporales.
        /// </summary>
        public const string PARAMETRO_RUTA_ARCH_TMP = "RUTA_ARCH_TMP";

        /// <summary>
        /// Parámetro para el tiempo de bloqueo de la consulta de los cobros de los repositorios.
        /// </summary>
        public const string PARAMETRO_REPOSITORIO_COBROS_TIEMPO_BLOQUEO_CONSULTA_COBROS = "TIEMPO_BLOQUEO_COBRO";

        #endregion


    }
}
