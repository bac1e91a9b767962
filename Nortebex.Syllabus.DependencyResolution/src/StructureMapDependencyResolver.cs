/*
 * Adapts a StructureMap container to ASP.NET MVC's IDependencyResolver so that MVC requests
 * controllers and services from it.
 */
using System.Web.Mvc;
using StructureMap;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nortebex.Syllabus.DependencyResolution
{
    public class StructureMapDependencyResolver : IDependencyResolver
    {
        private readonly IContainer _container;

        public StructureMapDependencyResolver(IContainer container)
        {
            _container = container;
        }

        public object GetService(Type serviceType)
        {
            if (serviceType == null) return null;

            try
            {
                // TryGetInstance returns null for an unregistered abstract type or interface,
                // which lets MVC fall back to its own defaults. GetInstance can build an
                // unregistered concrete class.
                return serviceType.IsAbstract || serviceType.IsInterface
                    ? _container.TryGetInstance(serviceType)
                    : _container.GetInstance(serviceType);
            }
            catch
            {
                // A failure while building an instance also returns null, so MVC behaves as if the
                // type were not registered.
                return null;
            }
        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            return _container.GetAllInstances(serviceType).Cast<object>();
        }
    }

}
