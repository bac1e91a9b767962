/*
 * On the first request that begins, this ASP.NET module resets the ObjectFactory defaults and runs
 * DependencyRegistrar.ConfigureOnStartup. That builds the container and runs the startup
 * configurators. Init runs for each HttpApplication instance, but a static flag under
 * double-checked locking keeps the setup to once per application domain.
 */
using System;
using PRC = Nortebex.Syllabus.Framework.Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;
using System.Web.Profile;
using StructureMap;
using StructureMap.Graph;

namespace Nortebex.Syllabus.DependencyResolution
{
	public class DependencyRegistrarModule : IHttpModule
	{
		private static readonly object Lock = new object();
		private static bool _dependenciesRegistered;

		public void Init(HttpApplication context)
		{
			context.BeginRequest += context_BeginRequest;
		}

		public void Dispose()
		{				
		}
		
		private static void context_BeginRequest(object sender, EventArgs e)
		{
			EnsureDependenciesRegistered();
		}
		
		private static void EnsureDependenciesRegistered()
		{
			
			if( !_dependenciesRegistered )
				lock( Lock )
					if ( !_dependenciesRegistered )
				{
						ObjectFactory.ResetDefaults();
						new DependencyRegistrar().ConfigureOnStartup();
						_dependenciesRegistered = true;
				}
		}
	}
}
