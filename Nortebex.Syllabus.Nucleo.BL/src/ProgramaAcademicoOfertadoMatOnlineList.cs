using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// ProgramaAcademicoOfertadoMatOnlineList (dynamic root list read only).<br/>
    /// La lista es paginada y tiene una propiedad que permite obtener el valor total.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=ProgramaAcademicoOfertadoMatOnlineList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ProgramaAcademicoOfertadoMatOnlineList : SyReadOnlyRootListBase<ProgramaAcademicoOfertadoMatOnlineList, ProgramaAcademicoOfertadoMatOnlineInfo>, IPagedList<ProgramaAcademicoOfertadoMatOnlineInfo>
    {
        /// <summary>
        /// Obtiene los programas academicos activos ofertados para matricula online.
        /// </summary>
        /// <returns>La lista de programas academicos ofertados.</returns>
        public static ProgramaAcademicoOfertadoMatOnlineList GetProgramaAcademicoOfertadoMatOnlineList(ProgramaAcademicoOfertadoMatOnlineCriteria criteria, int start)
        {
            // Null is rejected before the IsValid check.
            if (criteria == null)
                throw new ArgumentNullException(Mensajes.CriteriaNula);
            if (!criteria.IsValid)
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());

            // The start value picks the page, and TotalResultSetCount is meant to carry the
            // unpaged total.
            return DataPortal.Fetch<ProgramaAcademicoOfertadoMatOnlineList>(new PagingCriteria(criteria, start));
        }

        private ProgramaAcademicoOfertadoMatOnlineList()
        { /* Require use of factory methods */ }
        #region IPagedList
        /// <summary>
        /// Gets Total Result set
        /// </summary>
        public int TotalResultSetCount { get; set; }
        #endregion
    }
}
