/*
 * Holds the shared names that the DAOs pass to their base class: package-qualified stored
 * procedure names, the connection names used to resolve an IDatabase, and the S/N text used for
 * yes/no columns. Each value must match its database object exactly, and changing one affects
 * every DAO that refers to it.
 */
namespace Nortebex.Syllabus.Framework.Core.DalAdo
{
    public class ConstantesDal
    {
        public const string PRC_OBT_FECHA_HORA_SISTEMA = "PKG_ADM_SISTEMA.PRC_OBT_FECHA_HORA_SISTEMA";
        public const string PRC_INS_SESION = "PKG_SEG_SESION.PRC_INS_SESION";
        public const string PRC_ACT_SESION = "PKG_SEG_SESION.PRC_ACT_SESION";
        public const string PRC_OBT_SESION = "PKG_SEG_SESION.PRC_OBT_SESION";

        /// <summary>
        /// These two are static fields, not const, so callers read them at run time and code can
        /// reassign them. The const values are copied into callers at compile time.
        /// </summary>
        public static string PRC_OBT_FUNCIONALIDAD = "PKG_SEG_FUNCIONALIDADES.PRC_OBT_FUNCIONALIDAD";
        public static string PRC_LIST_FUNCIONALIDADES = "PKG_SEG_FUNCIONALIDADES.PRC_LIST_FUNCIONALIDADES";
        /// <summary>
        /// Lists the actions of a functionality; FuncionalidadAccionDao registers it for its Int32
        /// SingleCriteria.
        /// </summary>
        public const string PRC_OBT_LIST_ACCIONES_FUN = "PKG_SEG_FUNCIONALIDAD_ACCIONES.PRC_OBT_LIST_ACCIONES";

        public const string PRC_OBT_PARAMETRO = "PKG_ADM_PARAMETRO.PRC_OBT_PARAMETRO";
        public const string PRC_ACT_PARAMETRO = "PKG_ADM_PARAMETRO.PRC_ACT_PARAMETRO";
        public const string PRC_ELI_PARAMETRO = "PKG_ADM_PARAMETRO.PRC_ELI_PARAMETRO";
        public const string PRC_INS_PARAMETRO = "PKG_ADM_PARAMETRO.PRC_INS_PARAMETRO";
        public const string PRC_OBT_PARAMETROS = "PKG_ADM_PARAMETRO.PRC_OBT_PARAMETROS";

        /// <summary>
        /// CentroUniversitarioDao uses this one procedure for the untyped, list and Info fetches.
        /// </summary>
        public const string PRC_OBT_CENTRO_UNIVERSITARIO = "PKG_SGA_CENTRO_UNIVERSITARIO.PRC_OBT_CENTRO_UNIVERSITARIO";
        public const string PRC_OBT_CENTRO_UNIVERSITARIO_CRITERIA = "PKG_SGA_CENTRO_UNIVERSITARIO.PRC_OBT_CEN_UNI_CRITERIA";
        public const string PRC_OBT_CEN_UNI_GUID = "PKG_SGA_CENTRO_UNIVERSITARIO.PRC_OBT_CEN_UNI_GUID";

        public const string PRC_OBT_PERMISO = "PKG_SEG_PERMISO.PRC_OBT_PERMISO";
        public const string PRC_INS_PERMISO = "PKG_SEG_PERMISO.PRC_INS_PERMISO";
        public const string PRC_ACT_PERMISO = "PKG_SEG_PERMISO.PRC_ACT_PERMISO";
        public const string PRC_ELI_PERMISO = "PKG_SEG_PERMISO.PRC_ELI_PERMISO";
        public const string PRC_OBT_PERMISOS_USR = "PKG_SEG_PERMISO.PRC_OBT_PERMISOS_USR";
        public const string PRC_OBT_PERMISOS_ROL = "PKG_SEG_PERMISO.PRC_OBT_PERMISOS_ROL";

        public const string PRC_INS_USUARIO = "PKG_SEG_USUARIO.PRC_INS_USUARIO";
        public const string PRC_ELI_USUARIO = "PKG_SEG_USUARIO.PRC_ELI_USUARIO";
        public const string PRC_ACT_USUARIO = "PKG_SEG_USUARIO.PRC_ACT_USUARIO";
        public const string PRC_OBT_USUARIO = "PKG_SEG_USUARIO.PRC_OBT_USUARIO";
        public const string PRC_OBT_USUARIO_CUENTA = "PKG_SEG_USUARIO.PRC_OBT_USUARIO_CUENTA";
        public const string PRC_OBT_LIST_USUARIO = "PKG_SEG_USUARIO.PRC_OBT_LIST_USUARIO";
        public const string PRC_OBT_USUARIO_IDENT = "PKG_SEG_USUARIO.PRC_OBT_USUARIO_IDENT";

        public const string PRC_LIST_SISTEMAS = "PKG_SGA_SISTEMA.PRC_LIST_SISTEMAS";
        public const string PRC_OBT_SISTEMA = "PKG_SGA_SISTEMA.PRC_OBT_SISTEMA";

        public const string PRC_OBT_TIPO_CONTENIDO = "PKG_SGA_TIPO_CONTENIDO.PRC_OBT_TIPO_CONTENIDO";
        /// <summary>
        /// CatalogoLookupDao picks the _SIN_ND variant when the lookup criteria's SinNoDefinido is
        /// true, and the other one otherwise.
        /// </summary>
        public const string PRC_OBT_ITEMS_CATALOGO_SIN_ND = "PKG_ADM_CATALOGO.PRC_OBT_ITEMS_CATALOGO_SIN_ND";
        public const string PRC_OBT_ITEMS_CATALOGO = "PKG_ADM_CATALOGO.PRC_OBT_ITEMS_CATALOGO";

        /// <summary>
        /// Used by FuncionalidadRecursoDao and also by FuncionalidadDao.LoadRecursos, which calls
        /// it directly for each functionality row.
        /// </summary>
        public const string PRC_LIST_RECURSOS = "PKG_SEG_FUNCIONALIDAD_RECURSOS.PRC_LIST_RECURSOS";

        public const string PRC_INS_USUARIO_ROL = "PKG_SEG_USUARIO_ROL.PRC_INS_USUARIO_ROL";
        /// <summary>
        /// The constant's name differs from the procedure it holds, PRC_OBT_LIST_USR_ROL.
        /// </summary>
        public const string PRC_OBT_USUARIO_ROL = "PKG_SEG_USUARIO_ROL.PRC_OBT_LIST_USR_ROL";
        public const string PRC_ACT_USUARIO_ROL = "PKG_SEG_USUARIO_ROL.PRC_ACT_USUARIO_ROL";
        public const string PRC_ELI_USUARIO_ROL = "PKG_SEG_USUARIO_ROL.PRC_ELI_USUARIO_ROL";

        /// <summary>
        /// These names are passed to ServiceLocator.Current.GetInstance&lt;IDatabase&gt; to pick a
        /// connection. Every DAO here that resolves its own database uses CONEXION_SEGURIDAD.
        /// </summary>
        public const string CONEXION_SEGURIDAD = "SyllabusSecurity";
        public const string CONEXION_EDUCACION_CONTINUA = "EducacionContinua";
        public const string CONEXION_SERVICIOS_ONLINE = "ServiciosOnline";
        public const string CONEXION_CALIFICACION_AUTOMATICA = "CalificacionAutomatica";

        /// <summary>
        /// ParametroDao writes these values for its editable flag. When reading, it treats only
        /// text that upper-cases to S as true.
        /// </summary>
        public const string VALOR_VERDAD = "S";
        public const string VALOR_FALSO = "N";
    }

}
