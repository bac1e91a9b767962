/*
 * Maps role enum values to display texts and codes: the resource text naming a role, the title of
 * its search screen, and a code string for a user role. Values not listed fall back to the Persona
 * texts or to "0".
 */
using Nortebex.Syllabus.Recursos.Web;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class ManejoRoles
    {
        public static string GetRecurso(Roles rol)
        {
            switch (rol)
            {
                case Roles.Docente:
                    return Textos.Docente;
                case Roles.Empleado:
                    return Textos.Empleado;
                case Roles.Usuario:
                    return Textos.Usuario;
                default:
                    return Textos.Persona;
            }
        }

        public static string GetRecurso(RolesUsuario rolUsuario)
        {
            switch (rolUsuario)
            {
                case RolesUsuario.FiscalRevisor:
                    return "FISREVISION";
                case RolesUsuario.Todos:
                    return string.Empty;
                default:
                    return "0";
            }
        }

        /// <summary>
        /// Uses the same role cases as the first GetRecurso, with BusquedaPersona as the fallback.
        /// </summary>
        public static string GetTitulo(Roles rol)
        {
            switch (rol)
            {
                case Roles.Docente:
                    return Titulos.BusquedaDocente;
                case Roles.Empleado:
                    return Titulos.BusquedaEmpleado;
                case Roles.Usuario:
                    return Titulos.BusquedaUsuarios;
                default:
                    return Titulos.BusquedaPersona;
            }
        }
    }
}
