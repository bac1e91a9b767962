/*
 * Fetches the catalog lookup for the code "TIPOEMPLEO" through the data portal, with true as the
 * second criteria argument. The object factory named in the attribute handles it, and the private
 * constructor forces use of GetTipoEmpleoLookup.
 */
using System;

using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using ObjectFactory = Csla.Server.ObjectFactoryAttribute;

namespace Nortebex.Syllabus.Nucleo.BL
{
	[Serializable()]
	#region Object Factory
	[ObjectFactory( "Object=TipoEmpleoLookup;Assembly=Nortebex.Syllabus.Nucleo.BL" )]
	#endregion
	public class TipoEmpleoLookup : SyCatalogoLookupBase<TipoEmpleoLookup>
	{
		#region Factory Methods
		public static TipoEmpleoLookup GetTipoEmpleoLookup()
		{
			return DataPortal.Fetch<TipoEmpleoLookup>( new LookupCriteria<TipoEmpleoLookup>( "TIPOEMPLEO", true ) );
		}

		private TipoEmpleoLookup() { /* require use of factory method */ }
		#endregion // Factory Methods
	}
}
