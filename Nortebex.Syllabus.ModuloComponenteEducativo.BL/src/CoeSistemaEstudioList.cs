using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ModuloComponenteEducativo.BL
{
    /// <summary>
    /// Componentes educativos del sistema de estudios de un programa académico (lista paginada de
    /// solo lectura de <see cref="CoeSistemaEstudioInfo"/>).
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=CoeSistemaEstudioList;Assembly=Nortebex.Syllabus.ModuloComponenteEducativo.BL")]
    public class CoeSistemaEstudioList : SyReadOnlyRootListBase<CoeSistemaEstudioList, CoeSistemaEstudioInfo>, IPagedList<CoeSistemaEstudioInfo>
    {
        #region Factory Methods

        /// <summary>
        /// Obtiene una página de la búsqueda por el criterio.
        /// </summary>
        public static CoeSistemaEstudioList Get(CoeSistemaEstudioCriteria criteria, int start)
        {
            Guard.AgainstArgumentNull(criteria, Mensajes.CriteriaNula);
            if (!criteria.IsValid)
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());
            return DataPortal.Fetch<CoeSistemaEstudioList>(new PagingCriteria(criteria, start));
        }

        private CoeSistemaEstudioList()
        { /* Require use of factory methods */ }

        #endregion

        /// <summary>
        /// Total de resultados de la búsqueda, no solo los de esta página.
        /// </summary>
        public int TotalResultSetCount { get; set; }
    }
}
