/*
 * Console principal that logs a user in under a chosen role code and installs itself as the
 * current principal. Initialize loads the user, opens and saves a new Sesion record, and checks
 * that the user holds the role. It then builds a SyConsoleIdentity and sets the principal on the
 * HTTP context when there is one, on CSLA's ApplicationContext and on the thread. Logout ends the
 * stored session and puts unauthenticated principals in place, so it must follow a successful
 * Initialize on the same instance.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{
    using System;
    using System.Linq;
    using System.Security.Principal;
    using System.Threading;
    using System.Web;

    using Framework.Core;
    using Framework.Exceptions;

    using CommonServiceLocator;
    using Csla.Security;
    using Framework.Csla.Base;
    using Nortebex.Syllabus.Infrastructure.Logging;

    public class SyConsolePrincipal : IPrincipal
    {
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof (SyConsolePrincipal));

        private IIdentity _identity;
        /// <summary>
        /// Set only by RetrieveInternalSessionId; Logout needs it to know which session to end.
        /// </summary>
        private Sesion _sesion;

        public SyConsolePrincipal(IIdentity identity)
        {
            this._identity = identity;
        }

        private SyConsolePrincipal()
        {

        }

        #region IPrincipal Members
        public IIdentity Identity
        {
            get { return _identity; }
            private set { _identity = value; }
        }

        public bool IsInRole(string role)
        {
            if (Identity != null)
            {
                var syIdentity = Identity as SyConsoleIdentity;

                // Delegates the role check to the identity's HasPermissions.
                return syIdentity.HasPermissions(role);
            }
            return false;
        }

        public static SyConsolePrincipal Initialize(string username, string codigoRol)
        {

            log.InfoFormat(" SyPrincipal Initialize {0}", username);

            var usuario = UsuarioInfo.GetUsuario(username);

            // A missing user fails with UsuarioNoExistenteException before any session is opened.
            if (usuario == null)
            {
                throw new UsuarioNoExistenteException(username);
            }

            var syPrincipal = new SyConsolePrincipal();
            // The session record is created and saved here, before the role and identity checks
            // below run.
            int sesionId = syPrincipal.RetrieveInternalSessionId(username);
            try
            {
                // SingleOrDefault yields null when no role has the code, which is handled below,
                // and throws if the user has several roles with that code.
                var rol = usuario.Roles.SingleOrDefault(x => x.Codigo == codigoRol);

                if (rol == null)
                {
                    throw new Exception(string.Format("El rol con identificador {0}, no esta asociado al usuario {1}", codigoRol, usuario.Login));
                }

                // The identity carries the new session id alongside the user and the role.
                IIdentity identity = SyConsoleIdentity.GetIdentity(new SyUsernameCriteria(username, sesionId), usuario, rol);

                if (identity == null)
                {
                    log.InfoFormat("IIdentity is Null - {0}", username);
                    return null;
                }

                syPrincipal._identity = identity;
                // An HTTP context exists only inside a web request; in a console process this step
                // is skipped.
                if (HttpContext.Current != null)
                {
                    HttpContext.Current.User = syPrincipal;
                }

                // CSLA authorization, such as SyAuthorization, reads the user from here.
                Csla.ApplicationContext.User = syPrincipal;
                // SetThreadPrincipal throws a PolicyException once a default principal is already
                // set for the AppDomain, so later calls set only the current thread's principal.
                try
                {
                    System.AppDomain.CurrentDomain.SetThreadPrincipal(syPrincipal);
                }
                catch (System.Security.Policy.PolicyException)
                {
                    Thread.CurrentPrincipal = syPrincipal;
                }


                return syPrincipal;
            }
            catch (System.Exception)
            {

                throw;
            }
        }
        #endregion

        private int RetrieveInternalSessionId(string username)
        {
            Sesion sesion = Sesion.New();
            sesion.Login = username;
            // CanalId is fixed at 1 and the account comes from ObtenerCuenta.
            sesion.CanalId = 1;
            sesion.CuentaId = SyConsolePrincipal.ObtenerCuenta(username);
            // Requires exactly one state with Codigo ACTIVA in the lookup.
            sesion.EstadoId = EstadoSesionLookup.Get().SingleOrDefault(x => x.Codigo == "ACTIVA").Id;
            sesion.FechaInicio = GetFechaSistemaCmd.Execute();
            // Save returns the persisted object, and its Id is the one returned and kept for
            // Logout.
            sesion = sesion.Save();
            log.InfoFormat("SesionCreada ID: {0}", sesion.Id);
            _sesion = sesion;
            return _sesion.Id;
        }

        /// <summary>
        /// Returns 2 for every username; the argument is not read.
        /// </summary>
        private static int ObtenerCuenta(string username)
        {
            return 2;
        }

        public static int ObtenerCentroIngreso()
        {
            // Takes the Id of the first entry in the lookup; an empty lookup makes First throw
            // InvalidOperationException.
            return CentroUniversitarioLookup.GetCentrosUniversitariosLookup().First().Id;
        }

        public void Logout()
        {
            // Calling Logout on an instance whose session was never opened raises this exception.
            if (_sesion == null)
            {
                throw new Exception("No existe una sesion inicializada...");
            }

            Framework.Core.Sesion.FinalizarSesion(_sesion.Id);


            // Both the thread and CSLA are reset, so later authorization sees an unauthenticated
            // user.
            Thread.CurrentPrincipal = new UnauthenticatedPrincipal();
            Csla.ApplicationContext.User = new UnauthenticatedPrincipal();
        }
    }
}
