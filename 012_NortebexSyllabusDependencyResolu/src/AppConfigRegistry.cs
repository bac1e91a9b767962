using System.Configuration;
using StructureMap;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Infrastructure.Logging;

namespace Nortebex.Syllabus.DependencyResolution
{
    /// <summary>
    /// Registrations that the container used to read from the StructureMap section of the
    /// application's config file (PullConfigurationFromAppConfig, gone since StructureMap 3).
    /// </summary>
    public class AppConfigRegistry : Registry
    {
        public AppConfigRegistry()
        {
            bool apply;
            bool.TryParse(ConfigurationManager.AppSettings["Syllabus.PerformanceCounter.Apply"], out apply);

            For<ILoggerFactory>().Singleton().Use<NLogLoggerFactory>();
            For<ICreateObject>().Singleton().Use<ActivatorCreateObjet>();
            For<IAplicarReglasAutorizacion>().Singleton().Use<AplicarReglasAutorizacion>();

            // The exception filters run in this order: the error log first, then the friendly
            // message.
            For<IFilterHandleException>().Add<ElmahFilterHandleException>();
            For<IFilterHandleException>().Add<ApplyFriendlyMessageIFilterHandleException>();

            if (apply)
            {
                For<ISerializer>().Singleton().Use<DecoratorBinarySerializer>();
                For<IManejadorExcepciones>().Use<DecoratorManejadorExcepcionesPerformanceCounter>()
                    .Ctor<IManejadorExcepciones>().Is<ManejadorExcepciones>();
            }
            else
            {
                For<ISerializer>().Singleton().Use<BinarySerializer>();
                For<IManejadorExcepciones>().Use<ManejadorExcepciones>();
            }
        }
    }
}
