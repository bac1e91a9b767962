/*
 * Fetches the catalog lookup for the code "PROVINCIA" through the data portal, with false as the
 * criteria's second argument. The object factory named in the attribute serves it, and the private
 * constructor leaves Get as the only public entry.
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
	[ObjectFactory( "Object=ProvinciaTodosLookup;Assembly=Nortebex.Syllabus.Nucleo.BL" )]
	#endregion
	public class ProvinciaTodosLookup : SyCatalogoLookupBase<ProvinciaTodosLookup>
	{
		#region Factory Methods
		
		public static ProvinciaTodosLookup Get()
		{
			return DataPortal.Fetch<ProvinciaTodosLookup>( new LookupCriteria<ProvinciaTodosLookup>( "PROVINCIA", false ) );
		}
		
		private ProvinciaTodosLookup() { /* require use of factory method */ }
		#endregion
	}
}
