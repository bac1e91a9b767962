namespace Nortebex.Syllabus.Framework
{
    /// <summary>
    /// Clase encargada de procesar las notificaciones
    /// </summary>
    public interface INotifier
    {
        /// <summary>
        /// Delivers the notification that data describes.
        /// </summary>
        void ProcessDelivery(NotifierData data);
    }
}
