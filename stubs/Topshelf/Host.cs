// Stand-in for Topshelf: runs the service as a console program. The start runs on a thread of
// its own (a service whose start never returns still lets the host answer), the host waits for a
// stop signal, then stops the service; a start that fails ends the host with exit code 1.
using System;
using System.Linq;
using System.Threading;
using Mono.Unix;

namespace Topshelf
{
    public class Host
    {
        private readonly HostConfigurator configurador;
        private readonly object sync = new object();
        private bool deteniendo;
        private Exception falla;

        internal Host(HostConfigurator configurador)
        {
            this.configurador = configurador;
        }

        public void Run()
        {
            var servicio = configurador.Servicio;
            var senales = configurador.Senales.Select(s => new UnixSignal(s)).ToArray();

            servicio.Construir();
            Console.WriteLine("{0} ({1}): {2}. Cuenta {3}. Iniciando el servicio {4}.",
                              configurador.NombreVisible, configurador.NombreServicio,
                              configurador.Descripcion, configurador.Cuenta, servicio.Nombre);

            var hilo = new Thread(() =>
            {
                try
                {
                    servicio.Iniciar();
                }
                catch (Exception ex)
                {
                    lock (sync)
                    {
                        // Once stopping, the start that the stop interrupts is expected to fail.
                        if (!deteniendo)
                        {
                            falla = ex;
                        }
                    }
                }
            });
            hilo.IsBackground = true;
            hilo.Start();

            try
            {
                while (!senales.Any(s => s.IsSet))
                {
                    lock (sync)
                    {
                        if (falla != null)
                        {
                            Console.WriteLine("El servicio {0} fallo: {1}", servicio.Nombre, falla);
                            Environment.ExitCode = 1;
                            return;
                        }
                    }
                    UnixSignal.WaitAny(senales, 500);
                }

                Console.WriteLine("Deteniendo el servicio {0}.", servicio.Nombre);
                lock (sync)
                {
                    deteniendo = true;
                }
                servicio.Detener();
                hilo.Join(5000);
            }
            finally
            {
                foreach (var senal in senales)
                {
                    senal.Dispose();
                }
            }
            Console.WriteLine("Servicio {0} detenido.", servicio.Nombre);
        }
    }
}
