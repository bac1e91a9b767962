/*
 * Read-only, pageable list of EdificioInfo items. One factory filters by a single integer and
 * rejects 0. The other takes EdificioCriteria with a start offset and page size and rejects
 * invalid criteria.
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
    /// EdificioList (read only list).
    /// </summary>
    /// <remarks>
    /// The items of this list are <see cref="EdificioInfo"/> objects.
    /// </remarks>
    [Serializable]
    [ObjectFactory("Object=EdificioList;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class EdificioList : SyReadOnlyRootListBase<EdificioList, EdificioInfo>, IPagedList<EdificioInfo>
    {
        #region Factory Methods
        public static EdificioList GetEdificioList(int filter)
        {
            // A filter of 0 is rejected with ArgumentNullException carrying Mensajes.CriteriaNula.
            if (filter == 0)
                throw new ArgumentNullException(Mensajes.CriteriaNula);
            return DataPortal.Fetch<EdificioList>(new SingleCriteria<EdificioList, int>(filter));
        }

        public static EdificioList Get(EdificioCriteria criteria, int start, int limit)
        {
            Nortebex.Syllabus.Framework.Guard.AgainstArgumentNull(criteria, Mensajes.CriteriaNula);
            // Criteria with broken rules, such as an unset TipoSede, throw ArgumentException
            // carrying the broken-rule text.
            if (!criteria.IsValid)
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());
            return DataPortal.Fetch<EdificioList>(new PagingCriteria(criteria, start, limit));
        }

        private EdificioList()
        { /* Require use of factory methods */ }
        #endregion

        /// <summary>
        /// Settable count required by IPagedList, separate from the Count of the items loaded.
        /// </summary>
        public int TotalResultSetCount { get; set; }
    }
}
