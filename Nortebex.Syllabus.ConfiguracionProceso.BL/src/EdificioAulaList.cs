/*
 * Read-only, pageable list of EdificioAulaInfo items, fetched through the data portal. Criteria
 * objects are null-checked and must have no broken rules before a fetch. A plain string filter is
 * only null-checked. Results can be requested from a start offset, with or without a page size.
 */
using System;
using Nortebex.Syllabus.Framework;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    /// <summary>
    /// EdificioAulaList (read only list).
    /// </summary>
    /// <remarks>
    /// The items of this list are <see cref="EdificioAulaInfo"/> objects.
    /// </remarks>
    [Serializable]
    [ObjectFactory("Object=EdificioAulaList;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class EdificioAulaList : SyReadOnlyRootListBase<EdificioAulaList, EdificioAulaInfo>, IPagedList<EdificioAulaInfo>
    {
        #region Factory Methods

        private EdificioAulaList()
        { /* Require use of factory methods */ }

        /// <summary>
        /// Obtiene el catalogo de Aulas disponibles
        /// </summary>
        /// <returns>La lista de Aulas.</returns>
        public static EdificioAulaList GetEdificioAulaList(EdificioAulaCriteria criteria, int start)
        {
            // The Guard call and the explicit test both reject null. Criteria with broken rules
            // then throw ArgumentException carrying the broken-rule text.
            Nortebex.Syllabus.Framework.Guard.AgainstArgumentNull(criteria, Mensajes.CriteriaNula);
            if (criteria == null)
                throw new ArgumentNullException(Mensajes.CriteriaNula);
            if (!criteria.IsValid)
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());
            // This PagingCriteria has no limit; the two-argument form is used here and the
            // three-argument form in Get.
            return DataPortal.Fetch<EdificioAulaList>(new PagingCriteria(criteria, start));
        }

        public static EdificioAulaList Get(EdificioAulaCriteria criteria, int start, int limit)
        {
            Nortebex.Syllabus.Framework.Guard.AgainstArgumentNull(criteria, Mensajes.CriteriaNula);
            if (criteria == null)
                throw new ArgumentNullException(Mensajes.CriteriaNula);
            if (!criteria.IsValid)
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());
            // Same checks as GetEdificioAulaList; limit is added to the paging criteria.
            return DataPortal.Fetch<EdificioAulaList>(new PagingCriteria(criteria, start, limit));
        }

        public static EdificioAulaList Get(string criteria)
        {
            Nortebex.Syllabus.Framework.Guard.AgainstArgumentNull(criteria, Mensajes.CriteriaNula);
            if (criteria == null)
                throw new ArgumentNullException(Mensajes.CriteriaNula);
            // The string is forwarded as a SingleCriteria with no validity check.
            return DataPortal.Fetch<EdificioAulaList>(new SingleCriteria<EdificioAulaList, string>(criteria));    
        }
        #endregion

        /// <summary>
        /// Settable count required by IPagedList, separate from the Count of the items loaded.
        /// </summary>
        public int TotalResultSetCount { get; set; }
    }
}
