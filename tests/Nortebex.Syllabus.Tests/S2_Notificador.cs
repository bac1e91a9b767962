/*
 * Runs the LocalNotifier program in an application domain of its own and checks, through a proxy
 * into that domain, that remove notices sent from the test's domain evict keys from the program's
 * cache. CacheDelServicio is created inside the service domain, so its calls reach the service's
 * own ServiceLocator and cache manager. One stopwatch bounds all the waits. The second half saves
 * a catalogue through its business object, expects the lookup in this domain to read the new name
 * and the service to evict a planted key, then restores the name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using CommonServiceLocator;
using Nortebex.Syllabus.Infrastructure.Caching.LocalNotifier;
using Nortebex.Syllabus.Nucleo.BL;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    [Collection("Programa")]
    public class S2_Notificador
    {
        [Fact]
        public void ElServicioQuitaDeSuCacheLasClavesQueSeLeAvisan()
        {
            // LocalNotifier.exe runs with its App.config in a domain of its own, where its cache lives.
            string carpeta = AppDomain.CurrentDomain.BaseDirectory;
            var servicio = AppDomain.CreateDomain("LocalNotifier", null, new AppDomainSetup
            {
                ApplicationBase = carpeta,
                ConfigurationFile = Path.Combine(carpeta, "LocalNotifier.exe.config")
            });
            // ExecuteAssembly blocks while the program runs, so it gets a background thread of its
            // own. Unloading the domain at the end stops it with AppDomainUnloadedException, which
            // is swallowed here.
            var programa = new Thread(() =>
            {
                try
                {
                    servicio.ExecuteAssembly(Path.Combine(carpeta, "LocalNotifier.exe"));
                }
                catch (AppDomainUnloadedException)
                {
                }
            });
            programa.IsBackground = true;
            programa.Start();
            try
            {
                // The object is built in the service domain and returned as a proxy, because it
                // derives from MarshalByRefObject.
                var cache = (CacheDelServicio)servicio.CreateInstanceAndUnwrap(
                    typeof(CacheDelServicio).Assembly.FullName, typeof(CacheDelServicio).FullName);
                var reloj = Stopwatch.StartNew();
                // Waits up to 30 seconds for the program to set its service locator.
                while (!cache.Iniciado && reloj.Elapsed.TotalSeconds < 30)
                {
                    Thread.Sleep(100);
                }
                cache.Agregar("S2.a");
                cache.Agregar("S2.b");

                var notificador = ServiceLocator.Current.GetInstance<INotifierCache>();
                Assert.IsType<NotifierCacheRabbitmq>(notificador);
                // The notice is sent again until the service's queue, bound once it has started, gets it.
                while (cache.Contiene("S2.a") && reloj.Elapsed.TotalSeconds < 30)
                {
                    notificador.NotifyRemove(new List<string> { "S2.a" });
                    Thread.Sleep(300);
                }

                Assert.False(cache.Contiene("S2.a"));
                // S2.b stays, because the notice removes only the keys it names.
                Assert.True(cache.Contiene("S2.b"));

                // A catalogue item saved through its business object flushes the group Catalogos:
                // the program's lookup reads the new name, and the notice evicts its key in the service.
                const string clave = "CatalogoLookupDao_ItemInfo_Fetch_Criteria_TipoSedeLookup_LookupCriteria`1_TIPOSEDE_True";
                // Reads the lookup before the save, so the later read shows whether its cached
                // result was flushed.
                TipoSedeLookup.GetTipoSedeLookup();
                cache.Agregar(clave);
                Catalogo catalogo = Catalogo.GetCatalogo("TIPOSEDE");
                string nombre = catalogo.Items[0].Nombre;
                catalogo.Items[0].Nombre = nombre + " S2";
                catalogo = catalogo.Save();
                try
                {
                    Assert.Contains(TipoSedeLookup.GetTipoSedeLookup(), i => i.Nombre == nombre + " S2");
                    while (cache.Contiene(clave) && reloj.Elapsed.TotalSeconds < 40)
                    {
                        Thread.Sleep(100);
                    }
                    Assert.False(cache.Contiene(clave));
                }
                finally
                {
                    // Puts the seeded name back even when an assertion fails, for the tests that
                    // follow.
                    catalogo.Items[0].Nombre = nombre;
                    catalogo.Save();
                }
            }
            finally
            {
                AppDomain.Unload(servicio);
            }
        }

        /// <summary>
        /// The cache of the service, from inside its domain.
        /// </summary>
        public class CacheDelServicio : MarshalByRefObject
        {
            public bool Iniciado
            {
                get { return ServiceLocator.IsLocationProviderSet; }
            }

            public void Agregar(string clave)
            {
                ServiceLocator.Current.GetInstance<SyLocalNotifierCacheManager>().Add(clave, clave, "S2", 0);
            }

            public bool Contiene(string clave)
            {
                return ServiceLocator.Current.GetInstance<SyLocalNotifierCacheManager>().Contains(clave);
            }
        }
    }
}
