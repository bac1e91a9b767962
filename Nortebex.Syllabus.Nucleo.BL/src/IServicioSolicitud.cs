namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase base de los servicios de solicitud.
    /// </summary>
    public abstract class IServicioSolicitud
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected IServicioSolicitud()
        {
        }
    }
}
