/*
 * A scan convention that registers every concrete, creatable type implementing TPluginFamily as a
 * named singleton of that interface.
 */
using System;
using System.Linq;

using StructureMap;
using StructureMap.Graph;
using StructureMap.Graph.Scanning;
using StructureMap.TypeRules;

namespace Nortebex.Syllabus.DependencyResolution
{
    internal class SingletonConvention<TPluginFamily> : IRegistrationConvention
    {
        public void ScanTypes ( TypeSet types, Registry registry )
        {
            foreach ( Type type in types.AllTypes () )
            {
                Process ( type, registry );
            }
        }

        public void Process ( Type type, Registry registry )
        {
            if ( !type.IsConcrete () ||
                 !type.CanBeCreated () ||
                 !type.AllInterfaces ().Contains<Type> ( typeof ( TPluginFamily ) ) )
            {
                return;
            }
            // The name drops every "Dao" substring, so OrderDao is registered as "Order"; two
            // types that reduce to the same name share one key.
            registry.For ( typeof ( TPluginFamily ) ).Singleton ().Use ( type ).Named ( type.Name.Replace ( "Dao", "" ) );
        }
    }
}
