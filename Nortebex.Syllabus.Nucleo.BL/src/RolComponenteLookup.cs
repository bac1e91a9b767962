/*
 * Fetches the catalog lookup for the code "ROLCOMPONENTE" through the data portal, with false as
 * the criteria's second argument. The object factory named in the attribute serves the fetch, and
 * the private constructor makes Get the only public entry.
 */
using System;

using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using ObjectFactory = Csla.Server.ObjectFactoryAttribute;

namespace Nortebex.Syllabus.Nucleo.BL
{
	[Serializable()]
	[ObjectFactory( "Object=RolComponenteLookup;Assembly=Nortebex.Syllabus.Nucleo.BL" )]
	public class RolComponenteLookup : SyCatalogoLookupBase<RolComponenteLookup>
	{
		#region Factory Methods

		public static RolComponenteLookup Get()
		{
			LookupCriteria<RolComponenteLookup> criteria = new LookupCriteria<RolComponenteLookup>( "ROLCOMPONENTE", false );

			return DataPortal.Fetch<RolComponenteLookup>( criteria );
		}

		private RolComponenteLookup() { /* require use of factory method */ }
		#endregion
	}
}
