using CommonServiceLocator;

namespace Nortebex.Syllabus.Framework.Web.UI
{
    /// <summary>
    /// Acceso directo al manejador de mensajes registrado.
    /// </summary>
    public static class ManejadorMensajesHelper
    {
        /// <summary>
        /// Muestra un mensaje en el cliente con el icono que corresponde a su tipo.
        /// </summary>
        public static void ShowMessage(TypeResult tipo, string mensaje)
        {
            ServiceLocator.Current.GetInstance<IManejadorMensajes>().Excepcion(new HandleExceptionResult { TypeResult = tipo, Message = mensaje });
        }
    }
}
