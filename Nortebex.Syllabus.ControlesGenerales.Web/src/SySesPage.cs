using System;
using System.Linq;
using System.Web;
using Nortebex.Syllabus.Framework.Common;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Web.UI;
using Nortebex.Syllabus.Recursos.Web;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Page base class. When the session has been marked as created, it sets the user and stores
    /// the student or applicant role id under "rolid". Otherwise it sends the user to the login
    /// page.
    /// </summary>
    public class SySesPage : SyPage
    {
        /// <summary>
        /// OnInit del SySesPage
        /// lo unico q hace es agarrar el usuario y su rol y ponerlo en la sesion
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            // A forms cookie whose web session is gone (timeout, restart, sign-out) has no flag:
            // the user is signed out and sent to the login page, as the list pages do.
            SessionGuard.AgainstNullSession("sesioncreada");
            try
            {
                bool sesion = false;
                // A flag that does not parse leaves sesion false, and then no role work is done.
                if (HttpContext.Current.Session["sesioncreada"] != null) bool.TryParse(HttpContext.Current.Session["sesioncreada"].ToString(), out sesion);

            if (Request.IsAuthenticated && sesion)
            {
                Csla.ApplicationContext.User = SyPrincipal.Initialize(Page.User.Identity.Name);
                UsuarioRolList roles = SyllabusApplication.Instance().GetCurrentUser().Roles;
                Int32 codigoRol;

                string codigoRolEstudiante = System.Configuration.ConfigurationManager.AppSettings["Nortebex.Syllabus.Ses.Rol.Estudiante"]; //Obtener de la configuración
                string codigoRolAspirante = System.Configuration.ConfigurationManager.AppSettings["Nortebex.Syllabus.Ses.Rol.Aspirante"];  //Obtener de la configuración

                // SingleOrDefault throws if the user holds the same role code twice. That
                // exception is caught below and passed to the exception handler.
                var rolEstudiante = roles.SingleOrDefault(x => x.Codigo == codigoRolEstudiante);
                // Student takes priority over applicant when the user has both roles.
                if (rolEstudiante != null)
                {
                    codigoRol = rolEstudiante.RolId;
                    Session["rolid"] = codigoRol;
                }
                else
                {
                    var rolAspirante = roles.SingleOrDefault(x => x.Codigo == codigoRolAspirante);
                    if (rolAspirante != null)
                    {
                        codigoRol = rolAspirante.RolId;
                        Session["rolid"] = codigoRol;
                    }
                    else
                    {
                        string pagina = System.Configuration.ConfigurationManager.AppSettings["Syllabus.Seguridad.DireccionCompletaLogin"];
                        // Response.Redirect ends the response by throwing ThreadAbortException,
                        // which the catch below also receives.
                        Response.Redirect(pagina);
                    }
                }
            }
           
                // base.OnInit is skipped if anything above throws.
                base.OnInit(e);
            }
            catch (Exception ex)
            {
                ManejadorExcepcionesHelper.CatchExceptionLoad(ex, ManejadorExcepciones, ManejadorMensajes);
            }
        }
    }
}
