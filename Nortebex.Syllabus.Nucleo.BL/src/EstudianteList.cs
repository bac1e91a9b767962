using System;

using Csla;
using Csla.Data;
using Csla.Server;

using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Paged read-only list of students. TotalResultSetCount holds the total number of matches, not
    /// only the rows in the current page.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=EstudianteList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class EstudianteList : SyReadOnlyRootListBase<EstudianteList, EstudianteInfo>, IPagedList<EstudianteInfo>
    {
        #region Factory

        /// <summary>
        /// Busca y obtiene un objeto tipo EstudianteList que cumple con los criterios enviados.
        /// </summary>
        /// <param name="criteria">Objeto criteria.</param>
        /// <returns>Objeto EstudianteList.</returns>
        public static EstudianteList GetEstudianteList(PersonaCriterioAvanzado criteria, int start, int limit)
        {
            // A null criteria is rejected before any call to the data portal.
            if (criteria == null)
                throw new ArgumentNullException(Mensajes.CriteriaNula);

            // Broken rules are reported as the exception text, so invalid searches never reach the
            // database.
            if (!criteria.IsValid)
                throw new System.ArgumentException(criteria.BrokenRulesCollection.ToString());

            // start and limit travel with the criteria to select the page, and they are passed
            // through without any check.
            return DataPortal.Fetch<EstudianteList>(new PagingCriteria(criteria, start, limit));
        }

        #endregion

        #region OPERACIONES

        #region Constructor
        /// <summary>
        /// Constructor : Inicialización de nuevo objeto
        /// </summary>
        private EstudianteList() { /* Require use of factory methods */ }
        #endregion

        #region Propiedades

        /// <summary>
        /// Obtiene o establece el total de registros.
        /// </summary>
        public Int32 TotalResultSetCount { get; set; }

        #endregion

        #endregion
    }
}
