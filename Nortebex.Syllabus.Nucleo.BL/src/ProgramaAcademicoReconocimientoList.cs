using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// ProgramaAcademicoReconocimientoList (dynamic root list read only).<br/>
    /// Lista de <see cref="ProgramaAcademicoReconocimientoInfo"/>. Debe existir un <see cref="ProgramaAcademicoReconocimientoCriteria"/> cargado para llenar esta clase<p/>
    /// La lista es paginada y tiene una propiedad que permite obtener el valor total.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=ProgramaAcademicoReconocimientoList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ProgramaAcademicoReconocimientoList : SyReadOnlyRootListBase<ProgramaAcademicoReconocimientoList, ProgramaAcademicoReconocimientoInfo>, IPagedList<ProgramaAcademicoReconocimientoInfo>
    {
        /// <summary>
        /// Obtienes la lista de programas academicos con reconocimiento,
        /// basandose en el criterio recibido.
        /// </summary>
        /// <returns>La lista de programas academicos con reconocimiento.</returns>
        public static ProgramaAcademicoReconocimientoList GetProgramaAcademicoReconocimientoList(ProgramaAcademicoReconocimientoCriteria criteria, int start)
        {
            // Null is turned away first, because the IsValid check below would fail on a null
            // criteria.
            if (criteria == null)
                throw new ArgumentNullException(Mensajes.CriteriaNula);
            // A criteria with broken rules never reaches the data portal; the broken rules become
            // the exception message.
            if (!criteria.IsValid)
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());

            // PagingCriteria wraps the filter together with the start offset, and
            // TotalResultSetCount then carries the full count across all pages.
            return DataPortal.Fetch<ProgramaAcademicoReconocimientoList>(new PagingCriteria(criteria, start));
        }

        /// <summary>
        /// Obtienes la lista de programas academicos con reconocimiento,
        /// basandose en el identificador o codigo del mismo.
        /// </summary>
        /// <returns>La lista de programas academicos con reconocimiento.</returns>
        public static ProgramaAcademicoReconocimientoList GetProgramaAcademicoReconocimientoList(ProgramaAcademicoReconocimientoIdCodCriteria criteria)
        {
            // The same null and validity guards apply to the lookup by id or code.
            if (criteria == null)
                throw new ArgumentNullException(Mensajes.CriteriaNula);
            if (!criteria.IsValid)
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());

            // The criteria goes to the fetch unwrapped, so this overload is not paged.
            return DataPortal.Fetch<ProgramaAcademicoReconocimientoList>(criteria);
        }

        /// <summary>
        /// Get the programaAcademicoList
        /// by the given id
        /// </summary>
        public static ProgramaAcademicoReconocimientoList Get(int programaAcademicoId)
        {
            // This overload has no null or validity guard; the id goes straight into a
            // SingleCriteria.
            return DataPortal.Fetch<ProgramaAcademicoReconocimientoList>(new SingleCriteria<ProgramaAcademicoReconocimientoList, int>(programaAcademicoId));
        }

        private ProgramaAcademicoReconocimientoList()
        { /* Require use of factory methods */ }

        #region IPagedList

        /// <summary>
        /// Gets Total Result set
        /// </summary>
        public int TotalResultSetCount { get; set; }
        #endregion

    }
}
