/*
 * Before normal page initialization, an authenticated user whose session is marked as created gets
 * the CSLA principal set and a role id stored in Session["rolid"]. The role comes from the student
 * role code in app settings or, failing that, from the aspirant role code. A user with neither
 * role is redirected to the login address from app settings. Any exception in these steps goes to
 * the exception handler.
 */
using System;
using System.Linq;
using Nortebex.Syllabus.Nucleo.BL;
using System.Configuration;
using csla = global::Csla;

namespace Nortebex.Syllabus.Framework.Web.UI
{
    public class SySesPage : SyPage
    {
        protected override void OnInit(EventArgs e)
        {
            try
            {
                // A missing or unparsable "sesioncreada" value leaves the flag false, so the role
                // lookup is skipped and only base.OnInit runs.
                bool sesioncreada = false;
                if (System.Web.HttpContext.Current.Session["sesioncreada"] != null)
                    bool.TryParse(System.Web.HttpContext.Current.Session["sesioncreada"].ToString(), out sesioncreada);

                if (this.Request.IsAuthenticated)
                {
                    if (sesioncreada)
                    {
                        // Se asigna el principal a la aplicación
                        csla::ApplicationContext.User = SyPrincipal.Initialize(Page.User.Identity.Name); 
                        UsuarioRolList roles = SyllabusApplication.Instance().GetCurrentUser().Roles;
                        String codigoRolEstudiante = ConfigurationManager.AppSettings["Nortebex.Syllabus.Ses.Rol.Estudiante"];
                        String codigoRolAspirante = ConfigurationManager.AppSettings["Nortebex.Syllabus.Ses.Rol.Aspirante"];
                        // SingleOrDefault throws if the user holds the same role code twice, and
                        // the student role wins over the aspirant role when both are present.
                        UsuarioRolInfo rolEstudiante = roles.SingleOrDefault(x => x.Codigo == codigoRolEstudiante);
                        if (rolEstudiante != null)
                        {
                            Int32 rolId = rolEstudiante.RolId;
                            Session["rolid"] = rolId;
                        }
                        else
                        {
                            UsuarioRolInfo rolAspirante = roles.SingleOrDefault(x => x.Codigo == codigoRolAspirante);
                            if (rolAspirante != null)
                            {
                                Int32 rolId = rolAspirante.RolId;
                                //Est noobstante el usuario no estè autorizado de todas maneras debe mostrar
                                //la pàgina y mostrar alguna advertencia o no mostrar nada en la pàtina.
                                Session["rolid"] = rolId;
                            }
                            else
                            {
                                String direccionLogin = ConfigurationManager.AppSettings["Syllabus.Seguridad.DireccionCompletaLogin"];
                                // Redirect ends the response, so base.OnInit below is not reached
                                // on this path.
                                Response.Redirect(direccionLogin);
                            }
                        }
                    }
                }
                base.OnInit(e);

            }
            catch (Exception exception)
            {
                ManejadorExcepciones.HandleException(exception);
            }
        }
    }

}
