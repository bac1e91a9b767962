/*
 * Fetches the catalog lookup for the code "TIPOBENEFI" through the data portal, with false as the
 * criteria's second argument. The object factory named in the attribute serves the fetch, and the
 * private constructor makes GetPostulanteLookup the only public way in.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using ObjectFactory = Csla.Server.ObjectFactoryAttribute;

namespace Nortebex.Syllabus.Nucleo.BL
{
	[Serializable()]
	#region ObjectFactory
	[ObjectFactory( "Object=PostulanteLookup;Assembly=Nortebex.Syllabus.Nucleo.BL" )]
	#endregion
	public class PostulanteLookup : SyCatalogoLookupBase<PostulanteLookup>
	{
		#region Factory Methods
		
		public static PostulanteLookup GetPostulanteLookup()
		{
			return DataPortal.Fetch<PostulanteLookup>( new LookupCriteria<PostulanteLookup>( "TIPOBENEFI", false ) );
		}
		
		private PostulanteLookup() { /* require use of factory method */ }
		#endregion
	}
}
