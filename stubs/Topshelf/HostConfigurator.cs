// Stand-in for Topshelf: the host's settings and its one service.
using System;
using System.Collections.Generic;
using Mono.Unix.Native;

namespace Topshelf
{
    public class HostConfigurator
    {
        internal string Descripcion = string.Empty;
        internal string NombreVisible = string.Empty;
        internal string NombreServicio = string.Empty;
        internal string Cuenta = Environment.UserName;
        internal IServicioConsola Servicio;

        /// <summary>
        /// Ctrl+C always stops the service; the dashboard adds the kill signal.
        /// </summary>
        internal readonly List<Signum> Senales = new List<Signum> { Signum.SIGINT };

        /// <summary>
        /// Topshelf.Dashboard: lets the service accept the kill signal (SIGTERM) as a stop.
        /// </summary>
        public void EnableDashboard()
        {
            Senales.Add(Signum.SIGTERM);
        }

        public void Service<T>(Action<ServiceConfigurator<T>> configure)
        {
            var servicio = new ServiceConfigurator<T>();
            configure(servicio);
            Servicio = servicio;
        }

        /// <summary>
        /// The account the service says it runs as, shown when it starts.
        /// </summary>
        public void RunAsLocalSystem()
        {
            Cuenta = "LocalSystem";
        }

        public void SetDescription(string description)
        {
            Descripcion = description;
        }

        public void SetDisplayName(string name)
        {
            NombreVisible = name;
        }

        public void SetServiceName(string name)
        {
            NombreServicio = name;
        }
    }
}
