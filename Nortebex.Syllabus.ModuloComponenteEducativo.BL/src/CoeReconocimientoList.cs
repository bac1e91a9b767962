using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ModuloComponenteEducativo.BL
{
    /// <summary>
    /// Componentes educativos reconocidos en programas académicos (lista paginada de solo lectura
    /// de <see cref="CoeReconocimientoInfo"/>).
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=CoeReconocimientoList;Assembly=Nortebex.Syllabus.ModuloComponenteEducativo.BL")]
    public class CoeReconocimientoList : SyReadOnlyRootListBase<CoeReconocimientoList, CoeReconocimientoInfo>, IPagedList<CoeReconocimientoInfo>
    {
        #region Factory Methods

        /// <summary>
        /// Obtiene una página de la búsqueda por el criterio.
        /// </summary>
        public static CoeReconocimientoList Get(CoeReconocimientoCriteria criteria, int start)
        {
            Guard.AgainstArgumentNull(criteria, Mensajes.CriteriaNula);
            if (!criteria.IsValid)
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());
            return DataPortal.Fetch<CoeReconocimientoList>(new PagingCriteria(criteria, start));
        }

        private CoeReconocimientoList()
        { /* Require use of factory methods */ }

        #endregion

        /// <summary>
        /// Total de resultados de la búsqueda, no solo los de esta página.
        /// </summary>
        public int TotalResultSetCount { get; set; }
    }
}
