using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL
{
    /// <summary>
    /// Componentes educativos ofertados (lista paginada de solo lectura de
    /// <see cref="ComponenteEducativoOfertadoInfo"/>).
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ComponenteEducativoOfertadoList;Assembly=Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL")]
    public class ComponenteEducativoOfertadoList : SyReadOnlyRootListBase<ComponenteEducativoOfertadoList, ComponenteEducativoOfertadoInfo>, IPagedList<ComponenteEducativoOfertadoInfo>
    {
        #region Factory Methods

        /// <summary>
        /// Obtiene una página de la búsqueda por el criterio.
        /// </summary>
        public static ComponenteEducativoOfertadoList Get(ComponenteEducativoOfertadoAvanzadoCriteria criteria, int start, int limit)
        {
            Guard.AgainstArgumentNull(criteria, Mensajes.CriteriaNula);
            if (!criteria.IsValid)
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());
            return DataPortal.Fetch<ComponenteEducativoOfertadoList>(new PagingCriteria(criteria, start, limit));
        }

        private ComponenteEducativoOfertadoList()
        { /* Require use of factory methods */ }

        #endregion

        /// <summary>
        /// Total de resultados de la búsqueda, no solo los de esta página.
        /// </summary>
        public int TotalResultSetCount { get; set; }
    }
}
