using System;
using System.Linq;
using System.Web.Security;
using System.Web.UI.WebControls;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Exceptions;
using Nortebex.Syllabus.Framework.Web.UI;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Recursos.Web;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    /// <summary>
    /// Página de ingreso (Login.aspx). El usuario y la contraseña se comprueban con
    /// <see cref="IAuthentication"/>, luego las reglas de acceso del sistema; si todas lo dejan
    /// ingresar, abre una <see cref="Sesion"/> en el canal de la aplicación, la guarda en la sesión
    /// web (sesionid, sesioncreada) y emite la cookie de autenticación. Con ?salir=1 cierra la
    /// sesión abierta y la cookie.
    /// </summary>
    public class Login : SyPage
    {
        protected TextBox txtUsuario;
        protected TextBox txtContrasenia;
        protected Label lblMensaje;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!IsPostBack && Request.QueryString["salir"] == "1")
            {
                CerrarSesion();
            }
        }

        /// <summary>
        /// Ingreso del usuario; un rechazo muestra su mensaje y no emite la cookie.
        /// </summary>
        protected void btnIngresar_Click(object sender, EventArgs e)
        {
            string usuario = txtUsuario.Text.Trim();
            try
            {
                if (!ServiceLocator.Current.GetInstance<IAuthentication>().Authenticate(usuario, txtContrasenia.Text))
                {
                    lblMensaje.Text = Textos.NombreUsuarioContraseniaIncorrectos;
                    return;
                }
                ISyllabusApplication aplicacion = ServiceLocator.Current.GetInstance<ISyllabusApplication>();
                ServiceLocator.Current.GetInstance<IAccessAuthorizer>().CheckRules(aplicacion.GetCode(), usuario);
                UsuarioInfo usuarioInfo = UsuarioInfo.GetUsuario(usuario);
                if (usuarioInfo == null)
                {
                    throw new UsuarioNoExistenteException(usuario);
                }

                DateTime inicio = aplicacion.GetSystemDate();
                Sesion sesion = Sesion.New();
                sesion.CuentaId = usuarioInfo.CuentaId;
                sesion.CanalId = CanalList.Get().Single(c => c.Codigo == aplicacion.GetChannel()).Id;
                sesion.Login = usuarioInfo.Login;
                sesion.EstadoId = EstadoSesionLookup.Get().ObtenerItemId(ConstantesFramework.ESTADO_SESION_ACTIVA);
                sesion.FechaInicio = inicio;
                sesion.FechaFin = inicio.AddMinutes(Session.Timeout);
                sesion = sesion.Save();

                Session[ConstantesFramework.SESIONID] = sesion.Id;
                Session[ConstantesFramework.SESIONCREADA] = true;
                FormsAuthentication.RedirectFromLoginPage(usuarioInfo.Login, false);
            }
            catch (SyException ex)
            {
                lblMensaje.Text = ex.FriendlyMessage;
            }
        }

        /// <summary>
        /// Finaliza la sesión abierta, abandona la sesión web y quita la cookie.
        /// </summary>
        private void CerrarSesion()
        {
            if (Session[ConstantesFramework.SESIONID] != null)
            {
                Sesion.FinalizarSesion((int)Session[ConstantesFramework.SESIONID]);
            }
            Session.Abandon();
            FormsAuthentication.SignOut();
            Response.Redirect(FormsAuthentication.LoginUrl);
        }
    }
}
