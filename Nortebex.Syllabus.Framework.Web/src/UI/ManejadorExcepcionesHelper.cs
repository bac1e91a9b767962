using System;
using CommonServiceLocator;

namespace Nortebex.Syllabus.Framework.Web.UI
{
    /// <summary>
    /// Tratamiento de las excepciones de la carga y de los eventos directos de páginas y controles:
    /// la excepción pasa por el manejador de excepciones y su resultado se muestra en el cliente.
    /// </summary>
    public static class ManejadorExcepcionesHelper
    {
        /// <summary>
        /// Trata la excepción de un evento directo con los manejadores registrados.
        /// </summary>
        public static void CatchExceptionDirect(Exception exception)
        {
            CatchExceptionLoad(exception, ServiceLocator.Current.GetInstance<IManejadorExcepciones>(), ServiceLocator.Current.GetInstance<IManejadorMensajes>());
        }

        /// <summary>
        /// Trata la excepción de la carga de una página con sus manejadores.
        /// </summary>
        public static void CatchExceptionLoad(Exception exception, IManejadorExcepciones manejadorExcepciones, IManejadorMensajes manejadorMensajes)
        {
            manejadorMensajes.Excepcion(manejadorExcepciones.HandleException(exception));
        }

        /// <summary>
        /// Informa al cliente el fallo de un evento directo con un mensaje propio.
        /// </summary>
        public static void SetFailureDirectCustom(TypeResult tipo, string mensaje)
        {
            ManejadorMensajesHelper.ShowMessage(tipo, mensaje);
        }
    }
}
