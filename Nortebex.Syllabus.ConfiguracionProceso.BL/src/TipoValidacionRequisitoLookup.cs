/*
 * Provides a read-only catalog lookup through the data portal. Its criteria is identical to
 * TipoValidacionLookup's: the same catalog code with false.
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
    [ObjectFactory("Object=TipoValidacionRequisitoLookup;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class TipoValidacionRequisitoLookup : SyCatalogoLookupBase<TipoValidacionRequisitoLookup>
    {
        #region Factory Methods

        public static TipoValidacionRequisitoLookup Get()
        {
            // Each call fetches again with the same constant criteria.
            return DataPortal.Fetch<TipoValidacionRequisitoLookup>(new LookupCriteria<TipoValidacionRequisitoLookup>("TIPOVALREQ", false));
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Private, so the static Get is the only creation path.
        /// </summary>
        private TipoValidacionRequisitoLookup()
        {
            // require use of factory methods
        }

        #endregion
    }
}
