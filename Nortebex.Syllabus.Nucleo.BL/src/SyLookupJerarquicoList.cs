using System;
using Csla;
using Csla.Data;
using Csla.Server;
using System.Data.SqlClient;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Lista de SyLookupJerarquicoList en modo de sólo lectura
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=SyLookupJerarquicoList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class SyLookupJerarquicoList : SyReadOnlyRootListBase<SyLookupJerarquicoList, SyLookupJerarquicoInfo>
    {
        #region "Metodos Factory"

        /// <summary>
        /// Private so instances only come from the data portal.
        /// </summary>
        private SyLookupJerarquicoList()
        {
            /* force use of factory methods */
        }

        /// <summary>
        /// Obtiene una lista de SyLookupJerarquico dependiendo de su filtro
        /// </summary>
        /// <param name="codigo">Filtro</param>
        /// <returns></returns>
        public static SyLookupJerarquicoList GetSyLookupJerarquico(string codigo)
        {
            // The code is wrapped in a SingleCriteria so the fetch routine registered through the
            // ObjectFactory attribute receives it; a null code is passed on as is.
            return DataPortal.Fetch<SyLookupJerarquicoList>(new SingleCriteria<SyLookupJerarquicoList, string>(codigo));
        }
        #endregion
    }
}
