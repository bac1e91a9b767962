using System.Configuration;
using StructureMap;
using Nortebex.Syllabus.Framework;

namespace Nortebex.Syllabus.Infrastructure.Caching.LocalNotifier
{
    /// <summary>
    /// Registrations that the service's container used to read from the StructureMap section of its
    /// App.config (PullConfigurationFromAppConfig, gone since StructureMap 3).
    /// </summary>
    public class LocalNotifierRegistry : Registry
    {
        public LocalNotifierRegistry()
        {
            var settings = ConfigurationManager.AppSettings;
            bool durable;
            bool.TryParse(settings["Syllabus.NotifierCacheRabbitmq.Durable"], out durable);

            // The publishers must serialize the notices with this same serializer.
            For<ISerializer>().Singleton().Use<BinarySerializer>();
            For<IRepositoryGroupCache>().Singleton().Use(() => new MongoDbRepositoryGroupCache(
                settings["Syllabus.RepositoryGroupCache.ConnectionString"],
                settings["Syllabus.RepositoryGroupCache.DataBase"]));
            For<INotifierCache>().Singleton().Use(() => new NotifierCacheRabbitmq(
                settings["Syllabus.NotifierCacheRabbitmq.HostName"],
                settings["Syllabus.NotifierCacheRabbitmq.Exchange"], durable));
        }
    }
}
