/*
 * Wraps another IObjectFactoryLoader and times each of its two lookups. The inner loader comes
 * from the service locator when the decorator is built. Each call starts a Stopwatch, forwards the
 * factory name, stops the watch and logs the name with the elapsed time. It then returns the inner
 * result unchanged.
 */
using System;
using System.Diagnostics;
using Csla.Server;
using CommonServiceLocator;
using Nortebex.Syllabus.Infrastructure.Logging;

namespace Nortebex.Syllabus.ObjectFactories
{
    public class DecoratorFactoryLoaderPerformanceCounter : IObjectFactoryLoader
    {
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(DecoratorFactoryLoaderPerformanceCounter));
        private IObjectFactoryLoader _objetFactoryLoader;

        public DecoratorFactoryLoaderPerformanceCounter()
        {
            _objetFactoryLoader = ServiceLocator.Current.GetInstance<IObjectFactoryLoader>();
        }

        public Type GetFactoryType(string factoryName)
        {
            var watch = Stopwatch.StartNew();
            var ret = _objetFactoryLoader.GetFactoryType(factoryName);
            // If the inner call throws, the watch is never stopped, nothing is logged and the
            // exception passes straight through.
            watch.Stop();
            log.InfoFormat("Tiempo del GetFactoryType {0} : {1}", factoryName, watch.Elapsed);
            return ret;
        }

        public object GetFactory(string factoryName)
        {
            var watch = Stopwatch.StartNew();
            var ret = _objetFactoryLoader.GetFactory(factoryName);
            watch.Stop();
            log.InfoFormat("Tiempo del GetFactory {0} : {1}", factoryName, watch.Elapsed);
            return ret;
        }
    }

    
}
