using System;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Web;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Implementación de <see cref="ISyllabusApplication"/> para la aplicación web: el sistema y el
    /// canal vienen de la configuración, el usuario y la sesión de la identidad del principal actual
    /// (<see cref="IInicioSesionUsuarioInfo"/>) y el rol elegido de la sesión web.
    /// </summary>
    public sealed class SyllabusApplication : ISyllabusApplication
    {
        private static SyllabusApplication _instance;
        private readonly SistemaInfo _sistemaInfo;
        private readonly string _channel;

        public static SyllabusApplication Instance()
        {
            return _instance ?? (_instance = new SyllabusApplication());
        }

        /// <summary>
        /// Ruta virtual de la aplicación web.
        /// </summary>
        public static string Path
        {
            get { return HttpRuntime.AppDomainAppVirtualPath; }
        }

        private SyllabusApplication()
        {
            _sistemaInfo = SistemaInfo.Get(ConfigurationManager.AppSettings[ConstantesFramework.CODIGO_SISTEMA]);
            _channel = ConfigurationManager.AppSettings[ConstantesFramework.CANAL_APLICACION];
        }

        public string GetCode()
        {
            return _sistemaInfo.Codigo;
        }

        public string GetNombre()
        {
            return _sistemaInfo.Nombre;
        }

        /// <summary>
        /// -1 cuando el principal actual no tiene una sesión iniciada.
        /// </summary>
        public int GetCurrentSessionId()
        {
            IInicioSesionUsuarioInfo inicioSesion = GetInicioSesion();
            return inicioSesion == null ? -1 : inicioSesion.SesionId;
        }

        /// <summary>
        /// null cuando el principal actual no tiene una sesión iniciada.
        /// </summary>
        public UsuarioInfo GetCurrentUser()
        {
            IInicioSesionUsuarioInfo inicioSesion = GetInicioSesion();
            return inicioSesion == null ? null : inicioSesion.Usuario;
        }

        /// <summary>
        /// El rol del usuario guardado en la sesión web (Session["rolid"]), o null.
        /// </summary>
        public UsuarioRolInfo GetCurrentRol()
        {
            UsuarioInfo usuario = GetCurrentUser();
            HttpContext context = HttpContext.Current;
            if (usuario == null || context == null || context.Session == null || context.Session[ConstantesFramework.ROL] == null)
            {
                return null;
            }
            int rolId = (int)context.Session[ConstantesFramework.ROL];
            return usuario.Roles.SingleOrDefault(x => x.RolId == rolId);
        }

        public IPrincipal GetCurrentPrincipal()
        {
            return global::Csla.ApplicationContext.User;
        }

        public DateTime GetSystemDate()
        {
            return GetFechaSistemaCmd.Execute();
        }

        public FuncionalidadList GetFuncionalidades()
        {
            return FuncionalidadList.Get(GetCode());
        }

        public Version GetVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version;
        }

        public string GetChannel()
        {
            return _channel;
        }

        private static IInicioSesionUsuarioInfo GetInicioSesion()
        {
            IPrincipal principal = global::Csla.ApplicationContext.User;
            return principal == null ? null : principal.Identity as IInicioSesionUsuarioInfo;
        }
    }
}
