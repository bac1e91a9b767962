using System.Security;

namespace Nortebex.Syllabus.Framework.Web.UI
{
    /// <summary>
    /// Utilidades de seguridad de la interfaz.
    /// </summary>
    public static class SecurityHelper
    {
        /// <summary>
        /// Lanza la excepción de seguridad de un usuario no autorizado.
        /// </summary>
        public static void ThrowNotAuthorized()
        {
            throw new SecurityException(Recursos.NoAutorizado);
        }
    }
}
