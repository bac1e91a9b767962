using System;
using System.Configuration;
using System.IO;
using StructureMap;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;
using Nortebex.Syllabus.Infrastructure.Logging;
using Nortebex.Syllabus.Infrastructure.Caching;
using Nortebex.Syllabus.Infrastructure.Caching.LocalNotifier;
using Nortebex.Syllabus.Infrastructure.Services;

namespace Nortebex.Syllabus.DependencyResolution
{
    /// <summary>
    /// Registrations that the container used to read from the StructureMap section of the
    /// application's config file (PullConfigurationFromAppConfig, gone since StructureMap 3).
    /// </summary>
    public class AppConfigRegistry : Registry
    {
        /// <summary>
        /// The assemblies whose DAOs the scan registers.
        /// </summary>
        private static readonly string[] EnsambladosDao =
        {
            "Nortebex.Syllabus.Framework.Core.DalAdo",
            "Nortebex.Syllabus.ConfiguracionSistema.DalAdo",
            "Nortebex.Syllabus.ConfiguracionProceso.DalAdo",
            "Nortebex.Syllabus.ModuloEstructuraCurricular.DalAdo",
            "Nortebex.Syllabus.ModuloProgramaAcademico.DalAdo",
            "Nortebex.Syllabus.ModuloSistemaEstudios.DalAdo",
            "Nortebex.Syllabus.Nucleo.DalAdo",
            "Nortebex.Syllabus.ModuloComponenteEducativo.DalAdo",
            "Nortebex.Syllabus.ModuloOfertaAcademicaV2.DalAdo",
            "Nortebex.Syllabus.Evaluacion.DalAdo",
            "Nortebex.Syllabus.Tramites.DalAdo",
            "Nortebex.Syllabus.Matricula.DalAdo"
        };

        public AppConfigRegistry()
        {
            bool apply;
            bool.TryParse(ConfigurationManager.AppSettings["Syllabus.PerformanceCounter.Apply"], out apply);

            // Included first, so the serializer chosen below stays the default.
            IncludeRegistry<LocalNotifierRegistry>();

            For<ILoggerFactory>().Singleton().Use<NLogLoggerFactory>();
            For<ICreateObject>().Singleton().Use<ActivatorCreateObjet>();
            For<IAplicarReglasAutorizacion>().Singleton().Use<AplicarReglasAutorizacion>();
            For<ISyllabusApplication>().Use(() => SyllabusApplication.Instance());

            // Every DAO is a singleton named after its class without "Dao" (EdificioDao is
            // "Edificio"), the entity name under which the object factories ask for it.
            Scan(x =>
            {
                foreach (string ensamblado in EnsambladosDao)
                {
                    x.Assembly(ensamblado);
                }
                x.Convention<SingletonConvention<IGenericDao>>();
            });
            // The security DAOs and the role provider use their own connection.
            For<IDatabase>().Add(c => DatabaseFactory.CreateDatabase("SyllabusSecurity")).Named("SyllabusSecurity");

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

            // The local cache (Infrastructure.Caching.LocalNotifier): its removals are published
            // through RabbitMQ to the other instances and the LocalNotifier service, whose registry
            // gives the notifier and the group repository from the same settings; its keys are
            // kept by group there.
            For<ICacheManager>().Singleton().Use<SyLocalNotifierCacheManager>();

            // The attachments' storage (Infrastructure.Services), permanent and temporary, each
            // under its own root folder; a new one on every request, since each user sets its own
            // upload rules on it.
            For<IStorageService>().Use(() => new NasService(RutaAlmacenamiento("Nortebex.Syllabus.Almacenamiento.ContenedorGlobal")));
            For<ITemporalNasService>().Use(() => new TemporalNasService(RutaAlmacenamiento("Nortebex.Syllabus.Almacenamiento.ContenedorTemporal")));
        }

        /// <summary>
        /// The folder that the setting names; a relative one is taken from the application's base
        /// folder (the site root, or the program's folder).
        /// </summary>
        private static string RutaAlmacenamiento(string clave)
        {
            string ruta = ConfigurationManager.AppSettings[clave];
            return string.IsNullOrEmpty(ruta) ? ruta : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ruta);
        }
    }
}
