/*
 * Fetches a lookup list through the data portal without any criteria, on SyLookupBase rather than
 * the catalog base the other lookups use. The object factory named in the attribute serves the
 * fetch, and the private constructor forces use of GetNameValueList.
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
	[ObjectFactory( "Object=NivelAcademicoLookup;Assembly=Nortebex.Syllabus.Nucleo.BL" )]
	#endregion
	public class NivelAcademicoLookup : SyLookupBase<NivelAcademicoLookup>
	{
		#region Factory Methods
		
		public static NivelAcademicoLookup GetNameValueList()
		{
			return DataPortal.Fetch<NivelAcademicoLookup>();
		}
		
		private NivelAcademicoLookup() { /* require use of factory method */ }
		#endregion
	}
}
