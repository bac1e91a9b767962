/*
 * Returns a read-only, paged list of accounts that match a search criteria object. The static Get
 * checks the criteria, then wraps it with the start row and page size and fetches through the data
 * portal. TotalResultSetCount is a settable property for the paging interface.
 */
using System;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;
using System.Security.Cryptography;


namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase que implementa la configuracion de la lista de cuentas
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=CuentaList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class CuentaList
        : SyReadOnlyRootListBase<CuentaList, CuentaInfo>, IPagedList<CuentaInfo>
    {
        #region Propiedades

        /// <summary>
        /// Total de registros en el resultado
        /// </summary>
        public int TotalResultSetCount { get; set; }
        #endregion
        #region Factory Methods

        public static CuentaList Get(CuentaCriteria criteria,
                              int start,
                              int limit)
        {
            if (criteria == null)
                throw new ArgumentNullException(Nortebex.Syllabus.Recursos.BL.Mensajes.CriteriaNula);

            // Invalid criteria stops here, before any fetch. The exception message is the
            // broken-rules text, so the caller sees which rules failed.
            if (!criteria.IsValid)
                throw new System.ArgumentException(criteria.BrokenRulesCollection.ToString());

            // Start and limit go to the data portal inside PagingCriteria without range checks
            // here.
            return DataPortal.Fetch<CuentaList>(new PagingCriteria(criteria, start, limit));
        }


        /// <summary>
        /// Constructor
        /// </summary>
        private CuentaList()
        {
        }
        #endregion

    }
}
