using Ext.Net;
using CommonServiceLocator;

namespace Nortebex.Syllabus.Framework.Web.UI
{
    /// <summary>
    /// Ext.Net Window base that resolves the message and exception handlers from
    /// CommonServiceLocator in its constructor and exposes them to subclasses.
    /// ServiceLocator.Current must be configured before any instance is built, or construction
    /// fails.
    /// </summary>
    public class SyWindow:Window
    {
        private IManejadorMensajes _manejadorMensajes = null;
        private IManejadorExcepciones _manejadorExcepciones = null;

        protected IManejadorMensajes ManejadorMensajes
        {
            get { return _manejadorMensajes; }
        }


        protected IManejadorExcepciones ManejadorExcepciones
        {
            get { return _manejadorExcepciones; }
        }

        
        public SyWindow()
        {
            _manejadorMensajes = ServiceLocator.Current.GetInstance<IManejadorMensajes>();
            _manejadorExcepciones = ServiceLocator.Current.GetInstance<IManejadorExcepciones>();
        }
    }
}
