/*
 * Fetches the catalog lookup for the code "JORNADA" through the data portal, with false as the
 * criteria's second argument. The object factory named in the attribute serves the fetch, and the
 * private constructor makes GetNameValueList the only public entry.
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
	[ObjectFactory( "Object=JornadaLookup;Assembly=Nortebex.Syllabus.Nucleo.BL" )]
	#endregion
	public class JornadaLookup : SyCatalogoLookupBase<JornadaLookup>
	{
		#region Factory Methods

		public static JornadaLookup GetNameValueList()
		{
			return DataPortal.Fetch<JornadaLookup>( new LookupCriteria<JornadaLookup>( "JORNADA", false ) );
		}

		private JornadaLookup() { /* require use of factory method */ }
		#endregion
	}
}
