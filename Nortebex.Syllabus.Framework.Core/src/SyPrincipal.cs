using System;
using System.Security.Principal;
using System.Web;
using Nortebex.Syllabus.Framework.Exceptions;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Principal de la aplicación web. Se arma con el usuario autenticado y la sesión que la
    /// página de ingreso dejó en la sesión web (Session["sesionid"]); sus roles son permisos
    /// "Recurso.Letra" que decide <see cref="IAuthorization"/>.
    /// </summary>
    [Serializable]
    public class SyPrincipal : IPrincipal
    {
        private readonly SyIdentity _identity;

        private SyPrincipal(SyIdentity identity)
        {
            _identity = identity;
        }

        #region IPrincipal Members
        public IIdentity Identity
        {
            get { return _identity; }
        }

        public bool IsInRole(string role)
        {
            return _identity.HasPermissions(role);
        }
        #endregion

        /// <summary>
        /// Obtiene el principal del usuario.
        /// </summary>
        /// <param name="username">Login del usuario</param>
        /// <exception cref="UsuarioNoExistenteException">Si no existe un usuario con ese login.</exception>
        public static SyPrincipal Initialize(string username)
        {
            UsuarioInfo usuario = UsuarioInfo.GetUsuario(username);
            if (usuario == null)
            {
                throw new UsuarioNoExistenteException(username);
            }
            return new SyPrincipal(SyIdentity.GetIdentity(new SyUsernameCriteria(username, ObtenerSesionId()), usuario));
        }

        /// <summary>
        /// Vuelve a obtener el principal del usuario autenticado de la petición actual.
        /// </summary>
        public static SyPrincipal ReInitialize()
        {
            return Initialize(HttpContext.Current.User.Identity.Name);
        }

        /// <summary>
        /// La sesión guardada en la sesión web, o -1 si no hay ninguna.
        /// </summary>
        private static int ObtenerSesionId()
        {
            HttpContext context = HttpContext.Current;
            if (context == null || context.Session == null || context.Session[ConstantesFramework.SESIONID] == null)
            {
                return -1;
            }
            return (int)context.Session[ConstantesFramework.SESIONID];
        }
    }
}
