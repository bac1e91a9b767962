using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ModuloComponenteEducativo.BL
{
    /// <summary>
    /// Componentes educativos con sus modalidades de estudio (lista paginada de solo lectura de
    /// <see cref="ComponenteModalidadInfo"/>).
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ComponenteModalidadList;Assembly=Nortebex.Syllabus.ModuloComponenteEducativo.BL")]
    public class ComponenteModalidadList : SyReadOnlyRootListBase<ComponenteModalidadList, ComponenteModalidadInfo>, IPagedList<ComponenteModalidadInfo>
    {
        #region Factory Methods

        /// <summary>
        /// Obtiene una página de la búsqueda por el criterio.
        /// </summary>
        public static ComponenteModalidadList Get(ComponenteCriteria criteria, int start, int limit)
        {
            Guard.AgainstArgumentNull(criteria, Mensajes.CriteriaNula);
            if (!criteria.IsValid)
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());
            return DataPortal.Fetch<ComponenteModalidadList>(new PagingCriteria(criteria, start, limit));
        }

        private ComponenteModalidadList()
        { /* Require use of factory methods */ }

        #endregion

        /// <summary>
        /// Total de resultados de la búsqueda, no solo los de esta página.
        /// </summary>
        public int TotalResultSetCount { get; set; }
    }
}
