/*
 * Console-side ISyllabusApplication giving the system code and name, channel, current session,
 * user, role and principal, system date, functionalities and version. Instance creates one shared
 * object on first use. Its constructor reads the system code and channel from app settings and
 * loads SistemaInfo once, which GetCode and GetNombre then reuse. Session, user, role and
 * principal are read from Thread.CurrentPrincipal on every call, and they yield values only for a
 * SyConsolePrincipal carrying a SyConsoleIdentity.
 */
using Nortebex.Syllabus.Framework.Core;
using System.Configuration;
using System;
using System.Reflection;
using System.Threading;
using System.Security.Principal;

namespace Nortebex.Syllabus.Nucleo.BL
{
    public sealed class SyllabusApplicationConsole : ISyllabusApplication
    {
        /// <summary>
        /// Filled lazily by Instance. The constructor is public, so objects built directly do not
        /// share it.
        /// </summary>
        private static SyllabusApplicationConsole _instance = null;

        private SistemaInfo _sistemaInfo = null;
        private string _channel = null;

        public static SyllabusApplicationConsole Instance()
        {
            return _instance ?? (_instance = new SyllabusApplicationConsole());
        }

        /// <summary>
        /// Runs SistemaInfo.Get during construction, so the first Instance call already performs
        /// that load.
        /// </summary>
        public SyllabusApplicationConsole()
        {
            var code = ConfigurationManager.AppSettings["Syllabus.Sistema.Code"];
            _sistemaInfo = SistemaInfo.Get(code);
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

        /// <summary>
        /// Returns -1 instead of throwing when there is no principal, the principal is another
        /// type, or its identity is another type.
        /// </summary>
        public int GetCurrentSessionId()
        {
            if (Thread.CurrentPrincipal == null)
            {
                return -1;
            }
            var current = Thread.CurrentPrincipal as SyConsolePrincipal;
            if (current == null)
            {
                return -1;
            }
            var identity = current.Identity as SyConsoleIdentity;
            if (identity == null)
            {
                return -1;
            }
            return identity.SesionId;
        }

        /// <summary>
        /// Same chain of checks as GetCurrentSessionId, with null as the fallback.
        /// </summary>
        public UsuarioInfo GetCurrentUser()
        {
            if (Thread.CurrentPrincipal == null)
            {
                return null;
            }
            var current = Thread.CurrentPrincipal as SyConsolePrincipal;
            if (current == null)
            {
                return null;
            }
            var identity = current.Identity as SyConsoleIdentity;
            if (identity == null)
            {
                return null;
            }
            return identity.Usuario;
        }

        public UsuarioRolInfo GetCurrentRol()
        {
            if (Thread.CurrentPrincipal == null)
            {
                return null;
            }
            var current = Thread.CurrentPrincipal as SyConsolePrincipal;
            if (current == null)
            {
                return null;
            }
            var identity = current.Identity as SyConsoleIdentity;
            if (identity == null)
            {
                return null;
            }
            return identity.Rol;
        }

        /// <summary>
        /// Returns the principal only if it is a SyConsolePrincipal; any other principal type gives
        /// null.
        /// </summary>
        public IPrincipal GetCurrentPrincipal()
        {
            if (Thread.CurrentPrincipal == null)
            {
                return null;
            }
            var current = Thread.CurrentPrincipal as SyConsolePrincipal;
            if (current == null)
            {
                return null;
            }
            return current;
        }

        public string GetChannel()
        {
            return _channel;
        }

        public DateTime GetSystemDate()
        {
            return GetFechaSistemaCmd.Execute();
        }

        /// <summary>
        /// Selects the list with the system code loaded in the constructor.
        /// </summary>
        public FuncionalidadList GetFuncionalidades()
        {
            return FuncionalidadList.Get(GetCode());
        }

        public Version GetVersion()
        {
            // GetExecutingAssembly is the assembly holding this class, not the host executable.
            return Assembly.GetExecutingAssembly().GetName().Version;
        }        
    }
}
