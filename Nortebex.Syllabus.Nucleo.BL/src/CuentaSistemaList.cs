using System;
using System.Data.SqlClient;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Dal;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Colección de CuentaSistema en modo de sólo lectura
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=CuentaSistemaList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class CuentaSistemaList : SyReadOnlyRootListBase<CuentaSistemaList, CuentaSistemaInfo>
    {
        #region "Metodos Factory"

        /// <summary>
        /// Obtiene una lista de CuentaSistema dependiendo de su filtro
        /// </summary>
        /// <param name="cuentaId">Id de la cuenta</param>
        /// <returns></returns>
        public static CuentaSistemaList GetCuentaSistemaList(int cuentaId)
        {
            // The id is the account id; each item is one system linked to that account.
            return DataPortal.Fetch<CuentaSistemaList>(new Csla.SingleCriteria<CuentaSistemaList, int>(cuentaId));
        }

        private CuentaSistemaList()
        {
            /* force use of factory methods */
        }
        #endregion
    }
}
