/*
 * Supplies application context to a process with no interactive login: system code and name,
 * current user, role, identity, principal, channel, date and functions. The user name, session id
 * and system code come from appSettings. The constructor reads configuration once and loads the
 * system record, and GetCode and GetNombre answer from that stored record. The user, role and
 * identity getters load the user again on each call. Instance hands out one shared object, created
 * on first use.
 */
using System;
using System.Linq;
using Nortebex.Syllabus.Framework.Core;
using System.Configuration;
using System.Reflection;
using System.Security.Principal;
using System.Web;
using Nortebex.Syllabus.Framework;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Implementacion de la interface ISyllabusApplication para ser usado en Web Services
    /// </summary>
    public sealed class SyllabusApplicationWebService : ISyllabusApplication
    {
        private static SyllabusApplicationWebService _instance;
        private SistemaInfo _sistemaInfo;
        private bool _enviarParametrosProcedimientosAlmacenadosRegistroAuditoria;
        private string _channel;

        public static SyllabusApplicationWebService Instance()
        {
            // Creates the shared instance lazily on the first call; the public constructor still
            // allows other, separate instances.
            return _instance ?? (_instance = new SyllabusApplicationWebService());
        }

        public SyllabusApplicationWebService()
        {
            string codigo = ConfigurationManager.AppSettings["Syllabus.Sistema.Code"];
            // If the setting is missing or cannot be parsed, TryParse leaves the flag false.
            Boolean.TryParse(ConfigurationManager.AppSettings["Syllabus.Audit.ApplyParametersAudit"], out _enviarParametrosProcedimientosAlmacenadosRegistroAuditoria);

            // Loaded once here; GetCode and GetNombre read this record for the life of the object.
            _sistemaInfo = SistemaInfo.Get(codigo);
            _channel = ConfigurationManager.AppSettings["Syllabus.Sistema.Channel"];
        }

        public string GetCode()
        {
            return _sistemaInfo.Codigo;
        }

        public string GetNombre()
        {
            return _sistemaInfo.Nombre;
        }

        public int GetCurrentSessionId()
        {
            //Act as if it was HttpContext.Session.SystemID of a web application
            string str_SessionID = ConfigurationManager.AppSettings["Syllabus.WS.SessionId"];
            // The setting is parsed on every call; int.Parse throws when the value is missing or
            // not numeric.
            return int.Parse(str_SessionID);
        }

        public UsuarioInfo GetCurrentUser()
        {
            // Loads the configured user again on each call instead of caching it.
            UsuarioInfo user = UsuarioInfo.GetUsuario(ConfigurationManager.AppSettings["Syllabus.WS.UserName"]);
            return user;
        }

        public UsuarioRolInfo GetCurrentRol()
        {
            UsuarioInfo user = UsuarioInfo.GetUsuario(ConfigurationManager.AppSettings["Syllabus.WS.UserName"]);
            // Takes the first role of a freshly loaded user; First throws
            // InvalidOperationException when the user has no roles.
            return user.Roles.First();
        }

        public SyIdentity GetCurrentIdentity()
        {
            // Pairs the configured user name with the configured session id, then builds the
            // identity from another user load.
            SyUsernameCriteria criteria = new SyUsernameCriteria(ConfigurationManager.AppSettings["Syllabus.WS.UserName"], GetCurrentSessionId());
            return SyIdentity.GetIdentity(criteria, GetCurrentUser());
        }

        public IPrincipal GetCurrentPrincipal()
        {
            // Read from the current HTTP request, so it needs HttpContext.Current; without a
            // request that property is null.
            return HttpContext.Current.User;
        }

        public string GetChannel()
        {
            return _channel;
        }

        public DateTime GetSystemDate()
        {
            return GetFechaSistemaCmd.Execute();
        }

        public FuncionalidadList GetFuncionalidades()
        {
            return FuncionalidadList.Get(this.GetCode());
        }

        public Version GetVersion()
        {
            // Version of the assembly that contains this class, not of the calling application.
            return Assembly.GetExecutingAssembly().GetName().Version;
        }

        public bool EnviarParametrosProcedimientosAlmacenadosRegistroAuditoria
        {
            get
            {
                return _enviarParametrosProcedimientosAlmacenadosRegistroAuditoria;
            }
        }
    }
}
