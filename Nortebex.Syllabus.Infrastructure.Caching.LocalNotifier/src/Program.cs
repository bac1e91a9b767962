using System.Configuration;
using Topshelf;
using CommonServiceLocator;

using StructureMap;
using StructureMap.ServiceLocatorAdapter;

namespace Nortebex.Syllabus.Infrastructure.Caching.LocalNotifier
{
    /// <summary>
    /// Servidor que consume las publicaciones y elimina en el cache de memoria.
    /// <remarks>
    /// Instalación
    ///     Para crearlo como servicio se debe ejecutar LocalNotifier.exe install
    ///     Para aceptar la señales de kill se debe implementar: Topshelf.Dashboard
    ///     Para darle prioridad alta al servicio deecuta: sc config &lt;NombreServicio&gt; binpath=”C:\&lt;directorio&gt;\LocalNotifier.exe –priority high”
    /// Iniciar Servicio
    ///     net start &lt;NombreServicio&gt;
    ///  Detener Servicio
    ///     net stop &lt;NombreServicio&gt;
    ///  Eliminar Servicio
    ///    sc &lt;NombreServicio&gt; delete
    /// </remarks>
    /// </summary>
    class Program
    {
        /// <summary>
        /// Configures the StructureMap container from the app config and exposes it through the
        /// common service locator; it must run before any ServiceLocator.Current lookup.
        /// </summary>
        private static void Init()
        {
            ObjectFactory.Initialize(container =>
            {
                container.AddRegistry<LocalNotifierRegistry>();
            });

            // Each lookup through ServiceLocator.Current resolves against ObjectFactory.Container,
            // so types must already be registered there.
            ServiceLocator.SetLocatorProvider(() => new StructureMapServiceLocator(ObjectFactory.Container));
        }

        static void Main(string[] args)
        {
            Init();

            var hostname = ConfigurationSettings.AppSettings["Syllabus.NotifierCacheRabbitmq.HostName"];
            // The notifier that publishes removals must be configured with this same exchange
            // name, or its notices never reach this consumer.
            var nameExchage = ConfigurationSettings.AppSettings["Syllabus.NotifierCacheRabbitmq.Exchange"];
            bool durable = false;
            // A missing or unparseable value leaves durable false; it has to match the flag used
            // by every other declaration of this exchange, or the broker rejects the redeclare.
            bool.TryParse(ConfigurationSettings.AppSettings["Syllabus.NotifierCacheRabbitmq.Durable"], out durable);

            // The cache manager comes from the container, so its repository and notifier
            // dependencies are built from configuration too.
            SyLocalNotifierCacheManager cacheManager = ServiceLocator.Current.GetInstance<SyLocalNotifierCacheManager>();

            var producer = new NotificationConsumer(cacheManager, hostname, nameExchage, durable);

            var host = HostFactory.New(x =>
            {
                x.EnableDashboard();
                x.Service<NotificationConsumer>(s =>
                {
                    s.SetServiceName("NotificationCacheConsumer");
                    // Topshelf gets the single consumer created above rather than building a new
                    // one.
                    s.ConstructUsing(name => producer);
                    // Start blocks in an endless read loop, so the start callback never returns.
                    s.WhenStarted(tc => tc.Start());
                    s.WhenStopped(tc => tc.Stop());

                });
                x.RunAsLocalSystem();
                x.SetDescription("Servidor para consumir las notificaciones de cache");
                x.SetDisplayName("NotificationCacheConsumer");
                x.SetServiceName("NotificationCacheConsumer");
            });

            host.Run();
        }
    }
}
