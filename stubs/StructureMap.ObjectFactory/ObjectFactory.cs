// Stand-in for StructureMap 2.x's static ObjectFactory, which StructureMap 4.x no longer has:
// the same static calls the project makes, over one 4.x Container shared by the whole AppDomain.
using System;
using System.Collections.Generic;
using System.Linq;
using StructureMap.Pipeline;

namespace StructureMap
{
    public static class ObjectFactory
    {
        private static readonly object sync = new object();
        private static IContainer container = new Container();

        public static IContainer Container
        {
            get { return container; }
        }

        /// <summary>
        /// Replaces the container with one built from the given configuration.
        /// </summary>
        public static void Initialize(Action<ConfigurationExpression> action)
        {
            lock (sync)
            {
                IContainer previous = container;
                container = new Container(action);
                previous.Dispose();
            }
        }

        /// <summary>
        /// Drops every registration, leaving an empty container.
        /// </summary>
        public static void ResetDefaults()
        {
            Initialize(x => { });
        }

        public static object GetInstance(Type pluginType)
        {
            return container.GetInstance(pluginType);
        }

        public static T GetInstance<T>()
        {
            return container.GetInstance<T>();
        }

        public static object GetNamedInstance(Type pluginType, string name)
        {
            return container.GetInstance(pluginType, name);
        }

        public static T GetNamedInstance<T>(string name)
        {
            return container.GetInstance<T>(name);
        }

        public static IList<object> GetAllInstances(Type pluginType)
        {
            return container.GetAllInstances(pluginType).Cast<object>().ToList();
        }

        public static IList<T> GetAllInstances<T>()
        {
            return container.GetAllInstances<T>().ToList();
        }

        public static ExplicitArgsExpression With<T>(T arg)
        {
            return container.With(arg);
        }
    }
}
