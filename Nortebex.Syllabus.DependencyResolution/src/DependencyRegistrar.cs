/*
 * Builds the global StructureMap ObjectFactory container by scanning this assembly for Registry
 * classes and IRequiresConfigurationOnStartup implementations, then runs the default factory
 * setup. EnsureDependenciesRegistered does this at most once per process, behind a lock.
 * ConfigureOnStartup and RegisterDependenciesWithoutSingleton rebuild the container on every call.
 * ConfigureOnStartup then calls Configure on each startup implementation the scan registered.
 */
using PRC = Nortebex.Syllabus.Framework.Common;
using StructureMap;
using System.Collections.Generic;
using StructureMap.Graph;

namespace Nortebex.Syllabus.DependencyResolution
{
	public class DependencyRegistrar
	{				
		private static readonly object sync = new object();
		private static bool _dependenciesRegistered;		
		
		private static void RegisterDependencies()
		{
			// The scan picks up every Registry in this assembly and every
			// IRequiresConfigurationOnStartup implementation. What the app config used to supply is
			// registered by AppConfigRegistry.
			ObjectFactory.Initialize(x => x.Scan(y =>
			                                     {
													y.AssemblyContainingType<DependencyRegistry>();
			                               			y.LookForRegistries();
			                               			y.AddAllTypesOf<PRC.IRequiresConfigurationOnStartup>();			                               			
			                               		}));	
			
			InitiailizeDefaultFactories initializer = new InitiailizeDefaultFactories();
			initializer.Configure();
		}
		
		internal void ConfigureOnStartup()
		{            
			RegisterDependencies();
			IList<PRC.IRequiresConfigurationOnStartup> startup = ObjectFactory.GetAllInstances<PRC.IRequiresConfigurationOnStartup>();
			foreach (var startupConfig in startup)
			{
				startupConfig.Configure();
			}
		}
		
		// called to register dependencies directly
		public static void EnsureDependenciesRegistered()
		{
			// The unlocked test skips the lock once registration is done. The second test, inside
			// the lock, stops a thread that waited on the lock from initializing again.
			if( !_dependenciesRegistered )
				lock( sync )
					if ( !_dependenciesRegistered )
				{
						RegisterDependencies();
						// The flag is set only after registration returns, so if it throws, the
						// next call tries again.
						_dependenciesRegistered = true;
				}
		}
       
		public static void RegisterDependenciesWithoutSingleton()
		{
			RegisterDependencies();			
		}
	}
}
