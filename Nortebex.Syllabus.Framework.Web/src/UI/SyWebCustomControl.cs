/*
 * A web control base that resolves a validation handler and a message handler from the service
 * locator when constructed, and adds the validation handler to its own child controls during
 * OnInit.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CommonServiceLocator;

namespace Nortebex.Syllabus.Framework.Web.UI
{
    public class SyWebCustomControl : WebControl, ISyWebCustomControl
    {
        private AbstractManejadorValidaciones _manejadorValidaciones;
        private IManejadorMensajes _manejadorMensajes;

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

        public SyWebCustomControl()
        {
            _manejadorValidaciones = ServiceLocator.Current.GetInstance<AbstractManejadorValidaciones>();
            _manejadorMensajes = ServiceLocator.Current.GetInstance<IManejadorMensajes>();
        }

        protected override void OnInit(EventArgs e)
        {
            // Adding it before base.OnInit puts the validation control in the control tree, so it
            // takes part in the page lifecycle.
            this.Controls.Add(_manejadorValidaciones);
            base.OnInit(e);
        }
    }
}
