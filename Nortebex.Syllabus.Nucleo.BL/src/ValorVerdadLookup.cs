using System;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

/// <summary>
/// Esta clase define el comportamiento para los valores de verdad.
/// </summary>

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Lookup of truth values, read from the catalogue with the fixed code shown.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ValorVerdadLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ValorVerdadLookup : SyCatalogoLookupBase<ValorVerdadLookup>
    {
        #region Factory Methods

        public static ValorVerdadLookup Get() 
        {
            // The code and flag are fixed, so every caller gets the same list.
            return DataPortal.Fetch<ValorVerdadLookup>(new LookupCriteria<ValorVerdadLookup>("ACEPTADMISION", false));
        }



        private ValorVerdadLookup()
        {
            /* require use of factory methods */
        }

        #endregion
    }
}
