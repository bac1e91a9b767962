using System;
using System.Security.Principal;
using CommonServiceLocator;
using Nortebex.Syllabus.Infrastructure.Logging;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Identidad del usuario de la aplicación web: su login, su <see cref="UsuarioInfo"/> y la
    /// sesión que tiene abierta. Es la gemela web de la identidad de consola de Nucleo.BL.
    /// </summary>
    [Serializable]
    public class SyIdentity : IIdentity, IInicioSesionUsuarioInfo
    {
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(SyIdentity));
        private readonly string _name;
        private readonly UsuarioInfo _usuario;
        private readonly int _sesionId;

        /// <summary>
        /// Obtiene la identidad del usuario.
        /// </summary>
        /// <param name="criteria">Login y sesión del usuario</param>
        /// <param name="usuarioInfo">Usuario</param>
        /// <returns>La identidad autenticada del usuario.</returns>
        public static SyIdentity GetIdentity(SyUsernameCriteria criteria, UsuarioInfo usuarioInfo)
        {
            return new SyIdentity(criteria.UserName, usuarioInfo, criteria.SessionId);
        }

        private SyIdentity(string name, UsuarioInfo usuarioInfo, int sesionId)
        {
            _name = name;
            _usuario = usuarioInfo;
            _sesionId = sesionId;
        }

        /// <summary>
        /// Determina si el usuario tiene el permiso, escrito "Recurso.Letra" (<see cref="SecurityRuleParser"/>).
        /// </summary>
        public bool HasPermissions(string permission)
        {
            log.InfoFormat("Verificar permiso {0} para el usuario [{1}-{2}]", permission, Usuario.Id, Usuario.Nombre);
            SecurityRule regla = SecurityRuleParser.Parser(permission);
            return ServiceLocator.Current.GetInstance<IAuthorization>().Authorize(Usuario, regla.Action, regla.Resource);
        }

        #region IIdentity Members
        public string AuthenticationType
        {
            get { return "Syllabus"; }
        }

        public bool IsAuthenticated
        {
            get { return true; }
        }

        public string Name
        {
            get { return _name; }
        }

        public int SesionId
        {
            get { return _sesionId; }
        }

        public UsuarioInfo Usuario
        {
            get { return _usuario; }
        }
        #endregion
    }
}
