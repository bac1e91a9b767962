/*
 * When a web request is present but its session holds nothing under the given key, signs the user
 * out of forms authentication and redirects to the URL in the
 * Syllabus.Seguridad.DireccionCompletaLogin app setting; without a current HttpContext it does
 * nothing.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;

namespace Nortebex.Syllabus.Framework.Common
{
    public class SessionGuard
    {
        public static void AgainstNullSession(string sessionKeyEntry)
        {
            String redireccion =
                System.Configuration.ConfigurationManager.AppSettings[
                    "Syllabus.Seguridad.DireccionCompletaLogin"];
            if (HttpContext.Current !=null  && HttpContext.Current.Session[sessionKeyEntry] == null)
            {
                FormsAuthentication.SignOut();
                HttpContext.Current.Response.Redirect(redireccion);
            }
        }
    }
}
