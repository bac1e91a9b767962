using System;
using System.Web.UI;
using Csla;
using CommonServiceLocator;
using Ext.Net;
using Nortebex.Syllabus.Framework.Core;

namespace Nortebex.Syllabus.Framework.Web.UI
{
    /// <summary>
    /// Página base que obtiene sus manejadores de validaciones, mensajes y excepciones del
    /// localizador de servicios y aplica las verificaciones de permisos.
    /// </summary>
    public class SyPage : Page, ISyRecursoSecurity
    {
        private AbstractManejadorValidaciones _manejadorValidaciones;
        private IManejadorMensajes _manejadorMensajes;
        private IManejadorExcepciones _manejadorExcepciones;

        /// <summary>
        /// Manejador para el registro de validaciones en el cliente y servidor.
        /// </summary>
        protected AbstractManejadorValidaciones ManejadorValidaciones
        {
            get { return _manejadorValidaciones; }
        }

        /// <summary>
        /// Manejador para el registro de mensajes del cliente.
        /// </summary>
        protected IManejadorMensajes ManejadorMensajes
        {
            get { return _manejadorMensajes; }
        }

        /// <summary>
        /// Manejador para la gestión de excepciones
        /// </summary>
        protected IManejadorExcepciones ManejadorExcepciones
        {
            get { return _manejadorExcepciones; }
        }

        public SyPage()
        {
            _manejadorValidaciones = ServiceLocator.Current.GetInstance<AbstractManejadorValidaciones>();
            _manejadorMensajes = ServiceLocator.Current.GetInstance<IManejadorMensajes>();
            _manejadorExcepciones = ServiceLocator.Current.GetInstance<IManejadorExcepciones>();
        }

        /// <summary>
        /// El manejador de validaciones se agrega al formulario de la página (o a la página si no
        /// tiene formulario) para que participe del ciclo de vida y se renderice.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            (Form ?? (Control)this).Controls.Add(_manejadorValidaciones);
            base.OnInit(e);
        }

        #region ISyRecursoSecurity members
        public string NombrePagina
        {
            get
            {
                string[] rutaRecurso = Request.CurrentExecutionFilePath.Split('/');
                return rutaRecurso[rutaRecurso.Length - 1];
            }
        }

        /// <summary>
        /// Permite determinar si el recurso y la acción deseadas son permitidas para el usuario.
        /// En caso de que el usuario no cuente con los privilegios requeridos, se finalizará la página.
        /// </summary>
        /// <param name="resource">Nombre del recurso, por lo general es el nombre del archivo ASPX que se está ejecutando. </param>
        /// <param name="accion">Acción a realizar</param>
        public void CheckPermissions(string resource, IAction accion)
        {
            SyPrincipal principal = ApplicationContext.User as SyPrincipal;
            if (principal == null)
            {
                ResponseNotAuthorized();
            }

            SyIdentity identidad = principal.Identity as SyIdentity;
            IAuthorization authorization = ServiceLocator.Current.GetInstance<IAuthorization>();
            if (!authorization.Authorize(identidad.Usuario, accion, resource))
            {
                ResponseNotAuthorized();
            }
        }

        /// <summary>
        /// Permite determinar si el recurso y la acción de lectura son permitidas para el usuario.
        /// </summary>
        /// <param name="resource">Nombre del recurso, por lo general es el nombre del archivo ASPX que se está ejecutando. </param>
        public void CheckPermissions(string resource)
        {
            CheckPermissions(resource, ActionRead.Instance);
        }
        #endregion

        protected void ResponseNotAuthorized()
        {
            // Las peticiones Ajax reciben un JSON con success false; las demás, el texto.
            if (ExtNet.IsAjaxRequest)
            {
                Response.Write(JSON.Serialize(new { success = false, message = Recursos.NoAutorizado }));
            }
            else
            {
                Response.Write(Recursos.NoAutorizado);
            }
            Response.End();
        }
    }
}
