/*
 * Fetches the catalog lookup for the code "TIPOCENTRO" through the data portal, passing true as
 * the criteria's second argument. The object factory named in the attribute serves the fetch, and
 * the private constructor leaves GetTipoCentroLookup as the only public way to obtain one.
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
	[ObjectFactory( "Object=TipoCentroLookup;Assembly=Nortebex.Syllabus.Nucleo.BL" )]
	#endregion
	public class TipoCentroLookup : SyCatalogoLookupBase<TipoCentroLookup>
	{

		#region Factory Methods
		private TipoCentroLookup() { /* require use of factory method */ }

		public static TipoCentroLookup GetTipoCentroLookup()
		{
			LookupCriteria<TipoSedeLookup> criteria = new LookupCriteria<TipoSedeLookup>( "TIPOCENTRO", true );
			return DataPortal.Fetch<TipoCentroLookup>( criteria );
		}

		#endregion // Factory Methods
	}
}
