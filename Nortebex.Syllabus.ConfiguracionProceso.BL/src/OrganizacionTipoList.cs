/*
 * Fetches a read-only list of OrganizacionTipoInfo items through the data portal, using a single
 * string criteria wrapped in SingleCriteria.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using System.Data.SqlClient;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=OrganizacionTipoList;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class OrganizacionTipoList : SyReadOnlyRootListBase<OrganizacionTipoList, OrganizacionTipoInfo>
    {
        #region Factory Methods

        public static OrganizacionTipoList GetOrganizacionTipoList(string criteria)
        {
            // A null criteria is rejected before any data portal call. An empty string is not
            // rejected and goes through to the fetch.
            if (criteria == null)
                throw new ArgumentNullException("criteria");
            return DataPortal.Fetch<OrganizacionTipoList>(new SingleCriteria<OrganizacionTipoList, string>(criteria));
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Private, so callers must go through the factory and its null check.
        /// </summary>
        private OrganizacionTipoList()
        {
            // require use of factory methods
        }

        #endregion

    }
}
