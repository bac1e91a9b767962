/*
 * Identity used for console runs. It holds the login, the session id, the user record and the
 * role, and it answers permission checks. GetIdentity builds the identity from the criteria and
 * the user info and then attaches the role. The constructor resolves the functionality and
 * authorization services from the service locator, so the locator must be set up before any
 * identity is created. HasPermissions parses a permission string into an action and a resource and
 * asks the authorization service whether the stored user may perform it.
 */
using System;
using System.Security.Principal;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Infrastructure.Logging;
using CommonServiceLocator;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Proporciona la implementación de identidad de consola
    /// </summary>
    [Serializable]
    public class SyConsoleIdentity : IIdentity, IInicioSesionUsuarioInfo
    {
        /// <summary>
        /// The logger is created for the SyIdentity type, so entries written here appear under that
        /// category.
        /// </summary>
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(SyIdentity));
        private IServicioFuncionalidad _servicioFuncionalidad;
        private IAuthorization _servicioAuthorization;
        private bool _isAuthenticated;
        private string _name;
        private UsuarioInfo _usuario;
        private UsuarioRolInfo _rol;
        private int _sesionId;

        /// <summary>
        /// Obtiene la identidad del usuario.
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="usuarioInfo"></param>
        /// <param name="rol"></param>
        /// <returns>objeto de la interface <see cref="IIdentity "/></returns>
        public static SyConsoleIdentity GetIdentity(SyUsernameCriteria criteria, UsuarioInfo usuarioInfo, UsuarioRolInfo rol)
        {
            var identity = new SyConsoleIdentity(criteria.UserName, usuarioInfo, criteria.SessionId);
            // The role is set after construction and stays null if the caller passes null.
            identity.SetRol(rol);
            return identity;
        }

        private void SetRol(UsuarioRolInfo rol)
        {
            _rol = rol;
        }

        private SyConsoleIdentity(string name, UsuarioInfo usuarioInfo, int sesionId)
        {
            this._name = name;
            // Any identity built through GetIdentity reports itself as authenticated.
            this._isAuthenticated = true;
            this._sesionId = sesionId;
            this._usuario = usuarioInfo;
            // Both services are resolved once, when the instance is built, and are reused by
            // HasPermissions.
            _servicioFuncionalidad = ServiceLocator.Current.GetInstance<IServicioFuncionalidad>();
            _servicioAuthorization = ServiceLocator.Current.GetInstance<IAuthorization>();            
        }

        /// <summary>
        /// Determina si el usuario tiene los prvilegios requeridos.
        /// </summary>
        /// <param name="permission"></param>
        /// <returns></returns>
        public bool HasPermissions(string permission)
        {
            log.InfoFormat("Verificar permiso {0} para el usuario [{1}-{2}]", permission, Usuario.Id, Usuario.Nombre);
            SecurityRule regla=SecurityRuleParser.Parser(permission);
            // Only the user is passed to Authorize; the role stored on this identity takes no part
            // in the check.
            return _servicioAuthorization.Authorize(Usuario, regla.Action, regla.Resource);
        }       

        #region IIdentity Members
        public string AuthenticationType
        {
            get { return "Syllabus"; }
        }

        public bool IsAuthenticated
        {
            get { return _isAuthenticated; }
        }

        public string Name
        {
            // Returns the user record's Login, not the UserName taken from the criteria and kept
            // in _name.
            get { return Usuario.Login; }
        }

        public int SesionId
        {
            get { return _sesionId; }
        }

        public UsuarioInfo Usuario
        {
            get { return _usuario; }
        }

        public UsuarioRolInfo Rol
        {
            get { return _rol; }
        }
        #endregion
    }
}
