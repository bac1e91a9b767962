using System;
using System.Web.UI;
using Csla;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework.Core;
using Ext.Net;

namespace Nortebex.Syllabus.Framework.Web.UI
{
    /// <summary>
    /// Base user control that obtains its validation, message and exception handlers from the
    /// service locator and applies permission checks.
    /// </summary>
    public class SyUserControl : UserControl, ISyUserControl, ISyRecursoSecurity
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

        public SyUserControl()
        {
            // The handlers are resolved in the constructor, so the locator must be configured
            // before any control is created.
            _manejadorValidaciones = ServiceLocator.Current.GetInstance<AbstractManejadorValidaciones>();
            _manejadorMensajes = ServiceLocator.Current.GetInstance<IManejadorMensajes>();
            _manejadorExcepciones = ServiceLocator.Current.GetInstance<IManejadorExcepciones>();
        }

        protected override void OnInit(EventArgs e)
        {
            try
            {
                // The validation handler is added as a child control so it takes part in the page
                // lifecycle and renders.
                this.Controls.Add(_manejadorValidaciones);
                base.OnInit(e);
            }
            catch (Exception exception)
            {
                ManejadorExcepciones.HandleException(exception);
            }
        }

        #region ISyRecursoSecurity members
        public string NombrePagina
        {
            get
            {
                // Returns the last segment of the executing path, for example "/Modulo/Lista.aspx"
                // gives "Lista.aspx".
                string[] rutaRecurso = Request.CurrentExecutionFilePath.Split('/');
                return rutaRecurso[rutaRecurso.Length - 1];
            }
        }

        /// <summary>
        /// Permite determinar si el recurso (página, control de usuario o control personalizado) y
        /// la acción deseadas son permitidas para el usuario.
        /// En caso de que el usuario no cuente con los privilegios requeridos, se finalizará la página.
        /// Este método debe ser utilizado para validar el acceso a una página, directa o indirecta.
        /// </summary>
        /// <param name="resource">Nombre del recurso, por lo general es el nombre del archivo ASPX, ASCX o CS que se está ejecutando. </param>
        /// <param name="accion">Acción a realizar</param>
        public void CheckPermissions(string resource, IAction accion)
        {
            SyPrincipal principal = ApplicationContext.User as SyPrincipal;
            // ResponseNotAuthorized ends the response, which stops execution here before principal
            // is used.
            if (principal == null)
            {
                ResponseNotAuthorized();
            }

            SyIdentity identidad = principal.Identity as SyIdentity;      
            IAuthorization authorization = ServiceLocator.Current.GetInstance<IAuthorization>();
            // Access is decided by user, action and resource name.
            bool autorizado = authorization.Authorize(identidad.Usuario, accion, resource);
            if (!autorizado)
            {
                ResponseNotAuthorized();
            }
        }

        protected void ResponseNotAuthorized()
        {
            // Ajax requests get a JSON body with success false so the client can show the message;
            // other requests get plain text.
            if (ExtNet.IsAjaxRequest)
            {
                var responseDTO = new { success = false, message = Recursos.NoAutorizado };
                this.Response.Write(JSON.Serialize(responseDTO));
                this.Response.End();
            }
            else
            {
                this.Response.Write(Recursos.NoAutorizado);
                this.Response.End();
            }
        }

        /// <summary>
        /// Permite determinar si el recurso (página, control de usuario o control personalizado) y
        /// la acción de listado son permitidas para el usuario.
        /// En caso de que el usuario no cuente con los privilegios requeridos, se finalizará la página.
        /// </summary>
        /// <param name="resource">Nombre del recurso, por lo general es el nombre del archivo ASPX, ASCX o CS que se está ejecutando. </param>
        public void CheckPermissions(string resource)
        {
            // Without an explicit action, the read action is checked.
            CheckPermissions(resource, ActionRead.Instance);
        }
        #endregion

    }
}
