// Stand-in for the Common Service Locator adapter of StructureMap: every lookup through the
// locator resolves against the container given to it.
using System;
using System.Collections.Generic;
using System.Linq;
using CommonServiceLocator;

namespace StructureMap.ServiceLocatorAdapter
{
    public class StructureMapServiceLocator : ServiceLocatorImplBase
    {
        private readonly IContainer container;

        public StructureMapServiceLocator(IContainer container)
        {
            this.container = container;
        }

        /// <summary>
        /// A null key asks for the default instance, any other for the instance of that name.
        /// </summary>
        protected override object DoGetInstance(Type serviceType, string key)
        {
            return key == null ? container.GetInstance(serviceType) : container.GetInstance(serviceType, key);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return container.GetAllInstances(serviceType).Cast<object>();
        }
    }
}
