/*
 * Fetches the catalog lookup for the code "TIPOORG" through the data portal, with false as the
 * criteria's second argument. The object factory named in the attribute serves the fetch, and the
 * private constructor makes GetTipoOrganizacionLookup the only public entry.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using ObjectFactory = Csla.Server.ObjectFactoryAttribute;

namespace Nortebex.Syllabus.Nucleo.BL
{
	[Serializable()]
	#region ObjectFactory
	[ObjectFactory( "Object=TipoOrganizacionLookup;Assembly=Nortebex.Syllabus.Nucleo.BL" )]
	#endregion
	public class TipoOrganizacionLookup : SyCatalogoLookupBase<TipoOrganizacionLookup>
	{
		#region Factory Methods

		public static TipoOrganizacionLookup GetTipoOrganizacionLookup()
		{
			return DataPortal.Fetch<TipoOrganizacionLookup>( new LookupCriteria<TipoOrganizacionLookup>( "TIPOORG", false ) );
		}

		private TipoOrganizacionLookup() { /* require use of factory method */ }
		#endregion
	}
}
