/*
 * Fetches the catalog lookup for the code "MOTCAMBIO" through the data portal, passing false as
 * the second criteria argument. The fetch goes to the object factory named in the attribute, and
 * the private constructor forces callers through GetNameValueList.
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
	[ObjectFactory( "Object=MotivoCambioLookup;Assembly=Nortebex.Syllabus.Nucleo.BL" )]
	#endregion
	public class MotivoCambioLookup : SyCatalogoLookupBase<MotivoCambioLookup>
	{

		#region Factory Methods
		
		public static MotivoCambioLookup GetNameValueList()
		{
			return DataPortal.Fetch<MotivoCambioLookup>( new LookupCriteria<MotivoCambioLookup>( "MOTCAMBIO", false ) );
		}
		
		private MotivoCambioLookup() { /* require use of factory method */ }
		#endregion
	}
}
