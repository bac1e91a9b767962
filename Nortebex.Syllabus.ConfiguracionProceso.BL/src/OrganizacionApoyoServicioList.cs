/*
 * Read-only root list of support organization summaries for one page of a search. Get checks that
 * the criteria is present and valid, then fetches with a PagingCriteria built from the criteria,
 * start and limit.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=OrganizacionApoyoServicioList;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class OrganizacionApoyoServicioList : SyReadOnlyRootListBase<OrganizacionApoyoServicioList, OrganizacionApoyoServicioInfo>, IPagedList<OrganizacionApoyoServicioInfo>, IAuthorized
    {
        #region Metodos
        public static OrganizacionApoyoServicioList Get(OrganizacionApoyoServicioCriteria criteria, int start, int limit)
        {
            Guard.AgainstArgumentNull(criteria, "criteria");
            if (criteria == null)
            {
                throw new ArgumentNullException(Mensajes.CriteriaNula);
            }
            if (!criteria.IsValid)
            {
                // An invalid criteria raises an ArgumentException whose message is the text of the
                // broken rules collection.
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());
            }
            return DataPortal.Fetch<OrganizacionApoyoServicioList>(new PagingCriteria(criteria, start, limit));
        }
        #endregion

        #region Cronicas
        private OrganizacionApoyoServicioList()
        { /* require use of factory method */ }

        #endregion

        /// <summary>
        /// This has a public setter and is part of IPagedList. The list's own Count gives the
        /// number of items held on this page.
        /// </summary>
        public int TotalResultSetCount { get; set; }

    }
}
