using System;
using System.Configuration;
using System.ServiceModel;
using System.Threading;
using Nortebex.Syllabus.Infrastructure.RuleConverters.Servicio;

namespace Nortebex.Syllabus.ServicioConvertidores
{
    /// <summary>
    /// Publica el servicio en la dirección del ajuste Syllabus.Convertidores.Servicio (extremo
    /// "Servicio", como lo llama Infrastructure.RuleConverters) hasta que el proceso termina.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            WSHttpBinding binding = new WSHttpBinding();
            binding.Security.Mode = SecurityMode.None;
            binding.MaxReceivedMessageSize = Int32.MaxValue;
            ServiceHost host = new ServiceHost(typeof(Servicio), new Uri(ConfigurationManager.AppSettings["Syllabus.Convertidores.Servicio"]));
            host.AddServiceEndpoint(typeof(IServicio), binding, "Servicio");
            host.Open();
            Console.WriteLine("Servicio de convertidores: {0}", host.BaseAddresses[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
