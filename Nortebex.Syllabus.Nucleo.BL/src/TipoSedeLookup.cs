/*
 * Fetches the catalog lookup for the code "TIPOSEDE" through the data portal, passing true as the
 * criteria's second argument. The fetch is served by the object factory named in the attribute,
 * and the private constructor leaves GetTipoSedeLookup as the only public way to get an instance.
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
    [ObjectFactory( "Object=TipoSedeLookup;Assembly=Nortebex.Syllabus.Nucleo.BL" )]
    #endregion
    public class TipoSedeLookup : SyCatalogoLookupBase<TipoSedeLookup>
    {
        #region private empty constructor

        private TipoSedeLookup() { /* require use of factory methods */ }

        #endregion // empty constructor

        #region Factory Methods
		
		public static TipoSedeLookup GetTipoSedeLookup()
		{
            LookupCriteria<TipoSedeLookup> criteria = new LookupCriteria<TipoSedeLookup>( "TIPOSEDE", true );
			return DataPortal.Fetch<TipoSedeLookup>( criteria );
		}
		
		#endregion

    }
}
