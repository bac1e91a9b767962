/*
 * Loads a read-only lookup through the data portal with no criteria at all. The catalog lookups in
 * this assembly instead pass a catalog code. The factory is the only public way to get an
 * instance.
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
    /// Lista de procesos para la validacion
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ProcesoValidacionLookup;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class ProcesoValidacionLookup : SyLookupBase<ProcesoValidacionLookup>
    {
        #region Factory Methods

        public static ProcesoValidacionLookup GetProcesoValidacionLookup()
        {
            // Parameterless fetch: no filter value reaches the server side. Each call fetches
            // again and nothing is cached.
            return DataPortal.Fetch<ProcesoValidacionLookup>();
        }

        #endregion

        #region Constructors

        private ProcesoValidacionLookup()
        {
            // require use of factory methods
        }

        #endregion
    }
}
