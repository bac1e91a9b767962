/*
 * Exception for an unavailable service. The parameterless constructor uses a fixed friendly text,
 * and the constructors given a service name build a friendly text that includes that name.
 */
using System;

namespace Nortebex.Syllabus.Framework
{
    public class ServicioNoDisponibleException : SyException
    {
        public ServicioNoDisponibleException()
        {
            this.FriendlyMessage = "El servicio invocado no está disponible";
        }

        public ServicioNoDisponibleException(string message)
            : base(message, null, string.Empty)
        {
        }

        private string _nombreServicio;

        public ServicioNoDisponibleException(string message, string nombreServicio)
            : base(message, null, string.Empty)
        {
            // Assigned before formatting because the text reads it back through NombreServicio.
            // For example, the name Reportes gives "El servicio invocado (Reportes) no está
            // disponible".
            _nombreServicio = nombreServicio;
            FriendlyMessage = String.Format("El servicio invocado ({0}) no está disponible", NombreServicio);
        }

        public ServicioNoDisponibleException(string message, Exception inner)
            : base(message, inner, string.Empty)
        {
        }

        public ServicioNoDisponibleException(string message, Exception inner,string nombreServicio)
            : base(message, inner, string.Empty)
        {
            _nombreServicio = nombreServicio;
            FriendlyMessage = String.Format("El servicio invocado ({0}) no está disponible", NombreServicio);
        }

        public string NombreServicio
        {
            get { return _nombreServicio; }
        }
    }
}
