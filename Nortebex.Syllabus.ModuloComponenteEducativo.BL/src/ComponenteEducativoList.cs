using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ModuloComponenteEducativo.BL
{
    /// <summary>
    /// Componentes educativos (lista paginada de solo lectura de <see
    /// cref="ComponenteEducativoInfo"/>).
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ComponenteEducativoList;Assembly=Nortebex.Syllabus.ModuloComponenteEducativo.BL")]
    public class ComponenteEducativoList : SyReadOnlyRootListBase<ComponenteEducativoList, ComponenteEducativoInfo>, IPagedList<ComponenteEducativoInfo>
    {
        #region Factory Methods

        /// <summary>
        /// Obtiene los componentes educativos con el código dado.
        /// </summary>
        public static ComponenteEducativoList Get(string codigo)
        {
            Guard.AgainstArgumentNull(codigo, Mensajes.CriteriaNula);
            return DataPortal.Fetch<ComponenteEducativoList>(new SingleCriteria<ComponenteEducativoList, string>(codigo));
        }

        /// <summary>
        /// Obtiene una página de la búsqueda por el criterio.
        /// </summary>
        public static ComponenteEducativoList Get(ComponenteEducativoCriteria criteria, int start, int limit)
        {
            Guard.AgainstArgumentNull(criteria, Mensajes.CriteriaNula);
            if (!criteria.IsValid)
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());
            return DataPortal.Fetch<ComponenteEducativoList>(new PagingCriteria(criteria, start, limit));
        }

        /// <summary>
        /// Obtiene una página de la búsqueda por el criterio.
        /// </summary>
        public static ComponenteEducativoList Get(ComponenteEducativoCriteriaV2 criteria, int start, int limit)
        {
            Guard.AgainstArgumentNull(criteria, Mensajes.CriteriaNula);
            if (!criteria.IsValid)
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());
            return DataPortal.Fetch<ComponenteEducativoList>(new PagingCriteria(criteria, start, limit));
        }

        private ComponenteEducativoList()
        { /* Require use of factory methods */ }

        #endregion

        /// <summary>
        /// Total de resultados de la búsqueda, no solo los de esta página.
        /// </summary>
        public int TotalResultSetCount { get; set; }
    }
}
