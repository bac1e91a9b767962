/*
 * Contract exposing the running application's code, name, version and channel, its current
 * session, user, role and principal, the system date and its functionalities.
 */
using System;
using System.Security.Principal;

namespace Nortebex.Syllabus.Framework.Core
{
    public interface ISyllabusApplication
    {
        string GetCode();
        string GetNombre();
        int GetCurrentSessionId();
        UsuarioInfo GetCurrentUser();
        UsuarioRolInfo GetCurrentRol();
        IPrincipal GetCurrentPrincipal();
        DateTime GetSystemDate();
        FuncionalidadList GetFuncionalidades();
        Version GetVersion();
        string GetChannel();
    }
}
