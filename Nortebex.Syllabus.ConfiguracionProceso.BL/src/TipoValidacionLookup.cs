/*
 * Provides a read-only catalog lookup fetched through the data portal with a fixed catalog code.
 * TipoValidacionRequisitoLookup uses the same code and the same false argument.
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
    /// <summary>
    /// Lista de Tipo Validacion
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=TipoValidacionLookup;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class TipoValidacionLookup : SyCatalogoLookupBase<TipoValidacionLookup>
    {
        #region Factory Methods

        public static TipoValidacionLookup GetTipoValidacionLookup()
        {
            // Each call runs a new fetch. Both arguments are constants, so every call asks for the
            // same catalog.
            return DataPortal.Fetch<TipoValidacionLookup>(new LookupCriteria<TipoValidacionLookup>("TIPOVALREQ",false));
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Private, so instances come only from the factory.
        /// </summary>
        private TipoValidacionLookup()
        {
            // require use of factory methods
        }

        #endregion
    }
}
