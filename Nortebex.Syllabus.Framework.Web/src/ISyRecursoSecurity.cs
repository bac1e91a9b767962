/*
 * Contract that exposes a page name and permission checks on a named resource, optionally for one
 * action.
 */
namespace Nortebex.Syllabus.Framework.Web
{
    public interface ISyRecursoSecurity
    {
        void CheckPermissions(string resource);
        string NombrePagina { get; }

        void CheckPermissions(string resource, IAction accion);
        
    }
}
