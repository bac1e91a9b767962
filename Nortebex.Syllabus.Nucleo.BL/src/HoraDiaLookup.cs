using System;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Read only list of horas de dias 
    /// </summary>
    [Serializable()]
    [Csla.Server.ObjectFactory("Object=HoraDiaLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class HoraDiaLookup : SyCatalogoLookupBase<HoraDiaLookup>
    {
    
        /// <summary>
        /// Constructor
        /// </summary>
        private HoraDiaLookup()
        { 
            /* Require use of factory methods */ 
        }        

        #region Factory Methods

        /// <summary>
        /// Static cache shared by every caller in the application domain.
        /// </summary>
        private static HoraDiaLookup _list;

        /// <summary>
        /// Returns the cached list of horas de dias.
        /// </summary>
        public static HoraDiaLookup Get()
        {
            if (_list == null)
            {
                // Only the first call after start-up or after InvalidateCache reaches the
                // DataPortal.
                _list = DataPortal.Fetch<HoraDiaLookup>(new LookupCriteria<HoraDiaLookup>("HORASDIA", true));
            }
            return _list;
        }

        public static void InvalidateCache()
        {
            // Call this after the "HORASDIA" catalog changes; the next Get then fetches it again.
            _list = null;
        }
        #endregion        
    }
}
