using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    /// <summary>
    /// Componentes educativos que cumplen las condiciones de una forma de selección. En la búsqueda
    /// paginada TotalResultSetCount lleva el total de filas, que puede ser mayor que esta página.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=CondicionComponenteEducativoList;Assembly=Nortebex.Syllabus.ModuloSistemaEstudios.BL")]
    public class CondicionComponenteEducativoList : SyReadOnlyRootListBase<CondicionComponenteEducativoList, CondicionComponenteEducativoInfo>, IPagedList<CondicionComponenteEducativoInfo>
    {
        /// <summary>
        /// Numero total de elementos en el resultset
        /// </summary>
        public int TotalResultSetCount { get; set; }

        /// <summary>
        /// Recupera una página de los componentes que cumplen la condición del criterio.
        /// </summary>
        public static CondicionComponenteEducativoList GetCondicionComponentesEducativos(CondicionComponenteEducativoCriteria criteria, int start, int limit)
        {
            return DataPortal.Fetch<CondicionComponenteEducativoList>(new PagingCriteria(criteria, start, limit));
        }

        /// <summary>
        /// Recupera los componentes que cumplen todas las condiciones del criterio.
        /// </summary>
        public static CondicionComponenteEducativoList GetCondicionComponentesEducativos(CondicionCriteria criteria)
        {
            if (criteria == null) throw new ArgumentNullException(Mensajes.CriteriaNula);
            return DataPortal.Fetch<CondicionComponenteEducativoList>(criteria);
        }

        /// <summary>
        /// Recupera los componentes asignados directamente a la forma de selección indicada.
        /// </summary>
        public static CondicionComponenteEducativoList GetComponentesEducativosFormaSeleccion(int formaSeleccionId)
        {
            return DataPortal.Fetch<CondicionComponenteEducativoList>(new SingleCriteria<CondicionComponenteEducativoList, int>(formaSeleccionId));
        }

        private CondicionComponenteEducativoList()
        { /* require use of factory methods */ }
    }
}
