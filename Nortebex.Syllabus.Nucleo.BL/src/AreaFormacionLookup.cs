/*
 * Loads the catalog lookup for the code "AREA" through the data portal, with true as the
 * criteria's second argument. The ObjectFactory attribute routes the fetch to a factory resolved
 * from its string, and the private constructor leaves GetAreaFormacionLookup as the only public
 * entry.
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
	[ObjectFactory( "Object=AreaFormacionLookup;Assembly=Nortebex.Syllabus.Nucleo.BL" )]
	#endregion
	public class AreaFormacionLookup : SyCatalogoLookupBase<AreaFormacionLookup>
	{

		#region Factory Methods
		
		public static AreaFormacionLookup GetAreaFormacionLookup()
		{
			LookupCriteria<AreaFormacionLookup> criteria = new LookupCriteria<AreaFormacionLookup>( "AREA", true );
			return DataPortal.Fetch<AreaFormacionLookup>( criteria );
		}
		
		private AreaFormacionLookup() { /* require use of factory method */ }
		
		#endregion // Factory Methods

	}
}
