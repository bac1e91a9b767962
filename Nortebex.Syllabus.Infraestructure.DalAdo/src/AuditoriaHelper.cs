/*
 * Builds the pair of parallel string arrays that the save commands send as audit parameters.
 * GenerateParamsPersistence reads one IParamAudit and places each audit column name in one array.
 * It places the matching value at the same index in the other array, and wraps both arrays in an
 * AuditParamsPersistence.
 */
using Nortebex.Syllabus.Framework;

namespace Nortebex.Syllabus.Infraestructure.DalAdo
{
    public abstract class AuditoriaHelper
    {
        //PARAMETROS
        public const string SESION_ID = "ses_id";
        public const string SESION_LOCALIDAD = "ses_localidad";
        public const string CANAL = "can_nombre";
        public const string NOMBRE_SISTEMA = "sis_nombre";

        public const string USUARIO_ID = "usr_id";
        public const string USUARIO_LOGIN = "cta_login";
        public const string USUARIO_NOMBRE = "ent_nombre";

        public const string ROL_ID = "rol_id";
        public const string ROL_NAME = "rol_nombre";

        public const string FUNCIONALIDAD_ID = "trx_id";
        public const string FUNCIONALIDAD_CODE = "trx_codigo_funcionalidad";
        public const string FUNCIONALIDAD_NOMBRE = "trx_nombre";
        public const string FUNCIONALIDAD_MODULO = "mdl_nombre";

        /// <summary>
        /// Both arrays hold 14 entries, and position i of Nombres names position i of Valores. For
        /// example, index 4 is usr_id with UserId as text. Index 13 is null in both, so any
        /// reordering must be made in both arrays together.
        /// </summary>
        public static AuditParamsPersistence GenerateParamsPersistence(IParamAudit paramAudit)
        {
            // Guard runs before any property of paramAudit is read.
            Guard.AgainstArgumentNull(paramAudit, "paramAudit");
            string[] nombresParamAuditoria = new []{
                SESION_ID,
                SESION_LOCALIDAD,
                CANAL,
                NOMBRE_SISTEMA,
                USUARIO_ID,
                USUARIO_LOGIN,
                USUARIO_NOMBRE,
                ROL_ID,
                ROL_NAME,
                FUNCIONALIDAD_ID,
                FUNCIONALIDAD_CODE,
                FUNCIONALIDAD_NOMBRE,
                FUNCIONALIDAD_MODULO,
                null};

            string[] valoresParamAuditoria = new[]{
                paramAudit.SessionId.ToString(),
                paramAudit.SessionCurrentCulture,
                paramAudit.Channel,
                paramAudit.NameSystem,
                paramAudit.UserId.ToString(),
                paramAudit.UserCurrentLogin,
                paramAudit.UserCurrentName,
                paramAudit.RolId.ToString(),
                paramAudit.NameRolAuthenticated,
                paramAudit.FunctionalityId.ToString(),
                paramAudit.FunctionalityCode,
                paramAudit.FunctionalityNombre,
                paramAudit.FunctionalityModule,
                null};

            return new AuditParamsPersistence
            {
                Nombres = nombresParamAuditoria,
                Valores = valoresParamAuditoria
            };
        }

    }
    /// <summary>
    /// Plain holder for the names and values arrays; nothing here checks that the two arrays have
    /// equal length.
    /// </summary>
    public class AuditParamsPersistence
    {
        private string[] _nombres;
        private string[] _valores;

        public string[] Nombres
        {
            get { return _nombres; }
            set { _nombres = value; }
        }

        public string[] Valores
        {
            get { return _valores; }
            set { _valores = value; }
        }
    }

}
