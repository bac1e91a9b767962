using CommonServiceLocator;
using Ext.Net;

namespace Nortebex.Syllabus.Framework.Web.UI
{
    /// <summary>
    /// Component that gets its message and exception handlers from the service locator when it is
    /// constructed.
    /// </summary>
    public class SyComponente : Component, ISyComponente
    {
        private IManejadorMensajes _manejadorMensajes;
        private IManejadorExcepciones _manejadorExcepciones;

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

        /// <summary>
        /// Resolving here requires the service locator to be configured before the component is
        /// built.
        /// </summary>
        public SyComponente()
        {
            _manejadorMensajes = ServiceLocator.Current.GetInstance<IManejadorMensajes>();
            _manejadorExcepciones = ServiceLocator.Current.GetInstance<IManejadorExcepciones>();
        }
    }
}
