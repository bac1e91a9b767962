/*
 * Adapts StructureMap's static ObjectFactory to the Common Service Locator and IServiceProvider
 * interfaces; it holds no state, so every instance the locator provider creates behaves the same.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CommonServiceLocator;

using StructureMap;

namespace Nortebex.Syllabus.DependencyResolution
{
    public class StructureMapServiceLocator : IServiceLocator, IServiceProvider
    {
        public object GetService(Type serviceType)
        {
            return ObjectFactory.GetInstance(serviceType);
        }

        public object GetInstance(Type serviceType)
        {
            return ObjectFactory.GetInstance(serviceType);
        }

        /// <summary>
        /// Resolves by registration name, such as the names SingletonConvention assigns.
        /// </summary>
        public object GetInstance(Type serviceType, string key)
        {
            return ObjectFactory.GetNamedInstance(serviceType, key);
        }

        public IEnumerable<object> GetAllInstances(Type serviceType)
        {
          var list = ObjectFactory.GetAllInstances ( serviceType );

          // Copies into a list, so callers get a materialized sequence of object rather than the
          // container's own result.
          return list.Cast<object>().ToList();
        }

        public TService GetInstance<TService>()
        {
            return ObjectFactory.GetInstance<TService>();
        }

        public TService GetInstance<TService>(string key)
        {
            return ObjectFactory.GetNamedInstance<TService>(key);
        }

        public IEnumerable<TService> GetAllInstances<TService>()
        {
            return ObjectFactory.GetAllInstances<TService>();
        }
    }
}
