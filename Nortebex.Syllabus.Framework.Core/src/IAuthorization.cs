/*
 * Contract deciding whether an action is allowed on a resource, given as a type or a string,
 * optionally for a given user.
 */
using System;

namespace Nortebex.Syllabus.Framework.Core
{
    public interface IAuthorization
    {
        bool Authorize(IAction action, Type tipo);
        bool Authorize(IAction action, string resource);
        bool Authorize(UsuarioInfo usuarioInfo, IAction action, string resource);
    }
}
