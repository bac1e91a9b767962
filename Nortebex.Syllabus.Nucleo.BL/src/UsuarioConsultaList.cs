using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// UsuarioConsultaList (dynamic root list read only).<br/>
    /// Objeto utilizado para la seccion de Consulta de un Usuario de acuerdo a ciertos filtros.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=UsuarioConsultaList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class UsuarioConsultaList : SyReadOnlyRootListBase<UsuarioConsultaList, UsuarioConsultaaInfo>, IPagedList<UsuarioConsultaaInfo>
    {
        #region Factory Methods

        /// <summary>
        /// Obtiene la lista de usuarios segun el filtro.
        /// </summary>
        /// <param name="filter">The filter.</param>
        public static UsuarioConsultaList Get(int filter)
        {
            // The int filter is wrapped in a SingleCriteria; this fetch is not paged.
            var result = DataPortal.Fetch<UsuarioConsultaList>(new SingleCriteria<UsuarioConsultaList, int>(filter));
            return result;
        }


        /// <summary>
        /// Obtiene la lista paginada de usuarios segun el criterio avanzado.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        public static UsuarioConsultaList Get(UsuarioConsultaCriterioAvanzado criteria, int start, int limit)
        {
            if (criteria == null)
                throw new ArgumentNullException(Mensajes.CriteriaNula);

            // Unlike the other factories, the exception here carries no broken-rules message.
            if (!criteria.IsValid)
                throw new ArgumentException();
            
            // Here the page size is passed as well as the start offset, which the other paged
            // lists in this layer do not do.
            return DataPortal.Fetch<UsuarioConsultaList>(new PagingCriteria(criteria, start, limit));
        }

        private UsuarioConsultaList() { /* Require use of factory methods */ }

        #endregion
        #region IPagedList
        /// <summary>
        /// Gets or Sets Total Result set
        /// </summary>
        public int TotalResultSetCount { get; set; }
        #endregion

    }
}
