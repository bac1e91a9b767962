/*
 * Fetches the catalog lookup for the code "ZONARESIDE" through the data portal, with false as the
 * criteria's second argument. The object factory named in the attribute serves it, and the private
 * constructor forces use of GetNameValueList.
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
	[ObjectFactory( "Object=ZonaLookup;Assembly=Nortebex.Syllabus.Nucleo.BL" )]
	#endregion
	public class ZonaLookup : SyCatalogoLookupBase<ZonaLookup>
	{
		#region Factory Methods
		
		public static ZonaLookup GetNameValueList()
		{
			return DataPortal.Fetch<ZonaLookup>( new LookupCriteria<ZonaLookup>( "ZONARESIDE", false ) );
		}
		
		private ZonaLookup() { /* require use of factory method */ }
		#endregion
	}
}
