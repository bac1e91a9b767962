/*
 * Fetches the catalog lookup for the code "CATPARAM" through the data portal, with true as the
 * criteria's second argument. The object factory named in the attribute does the work, and the
 * private constructor leaves GetParametroCategoriaList as the only public entry.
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
	[ObjectFactory( "Object=ParametroCategoriaLookup;Assembly=Nortebex.Syllabus.Nucleo.BL" )]
	#endregion
	public class ParametroCategoriaLookup : SyCatalogoLookupBase<ParametroCategoriaLookup>
	{
		#region Factory Methods
		
		public static ParametroCategoriaLookup GetParametroCategoriaList()
		{
			return DataPortal.Fetch<ParametroCategoriaLookup>( new LookupCriteria<ParametroCategoriaLookup>( "CATPARAM", true ) );
		}
		
		private ParametroCategoriaLookup() { /* require use of factory method */ }
		#endregion
	}
}
