/*
 * Fetches read-only lists of RequisitoServicioInfo in three ways: all rows for a service code, one
 * page of rows for a validated criteria starting at an offset, or rows for an integer parent id.
 * Each overload wraps its argument in a different criteria type for the data portal.
 */
using System;
using Csla;
using Csla.Security;
using System.Security.Permissions;
using Csla.DataPortalClient;
using Csla.Data;
using Csla.Server;
using System.Data.SqlClient;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=RequisitoServicioList;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class RequisitoServicioList : SyReadOnlyRootListBase<RequisitoServicioList, RequisitoServicioInfo>, IPagedList<RequisitoServicioInfo>
    {
        /// <summary>
        /// The total row count across all pages. GestorRequisitoServicio passes it back to its
        /// callers as the out total.
        /// </summary>
        public int TotalResultSetCount { get; set; }
        #region Factory Methods

        public static RequisitoServicioList Get(string codigoServicio)
        {
            return DataPortal.Fetch<RequisitoServicioList>(new SingleCriteria<RequisitoServicioList, string>(codigoServicio));
        }

        public static RequisitoServicioList Get(RequisitoServicioCriteria criteria, int start)
        {
            if (criteria == null) throw new ArgumentNullException(Mensajes.CriteriaNula);
            // Validation runs before the data portal call. An invalid criteria, such as one with
            // an empty service code, throws ArgumentException whose message is the broken-rules
            // text.
            if (!criteria.IsValid)
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());

            // PagingCriteria pairs the validated criteria with the start offset for the paged
            // fetch.
            return DataPortal.Fetch<RequisitoServicioList>(new PagingCriteria(criteria, start));
        }
        #endregion

        #region Constructors

        public static RequisitoServicioList Get(int padre)
        {
            return DataPortal.Fetch<RequisitoServicioList>(new SingleCriteria<RequisitoServicioList, int>(padre));
        }

        private RequisitoServicioList()
        {
            // require use of factory methods
        }
        #endregion
    }
}
