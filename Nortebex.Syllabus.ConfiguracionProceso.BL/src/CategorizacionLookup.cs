/*
 * Provides a read-only catalog lookup through the CSLA data portal. The static factory is the only
 * public way to get one, and it fetches with a lookup criteria built from a fixed catalog code.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using System.Data.SqlClient;
using System.Transactions;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=CategorizacionLookup;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class CategorizacionLookup : SyCatalogoLookupBase<CategorizacionLookup>
    {
        #region Factory Methods

        public static CategorizacionLookup GetCategorizacionLookup()
        {
            // Each call runs a new data portal fetch. Nothing here caches the result.
            return DataPortal.Fetch<CategorizacionLookup>(new LookupCriteria<CategorizacionLookup>("CATREQ",false));
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Private, so instances come only from the factory's fetch.
        /// </summary>
        private CategorizacionLookup()
        {
            // require use of factory methods
        }

        #endregion
    }
}
