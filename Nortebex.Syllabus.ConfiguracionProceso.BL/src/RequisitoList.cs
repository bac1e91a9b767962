using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    /// <summary>
    /// Lista de Configuracion de Requisitos
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=RequisitoList;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public partial class RequisitoList : SyReadOnlyRootListBase<RequisitoList, RequisitoInfo>, IPagedList<RequisitoInfo>
    {
        #region Propiedades
        /// <summary>
        /// Obtiene o establece el numero total del resultset
        /// </summary>
        public int TotalResultSetCount { get; set; } 
        #endregion

        #region Metodos

        #region Factory Methods

        /// <summary>
        /// Metodo estatico que obtiene la lista de config de requisitos filtrando por código
        /// </summary>
        /// <param name="codigoCategoria">codigo por el cual se filtrará la lista</param>
        /// <returns>lista de config. requisito</returns>
        public static RequisitoList GetRequisitoList(string codigoCategoria)
        {
            // Fetches without paging, filtered by a single code value.
            return DataPortal.Fetch<RequisitoList>(new SingleCriteria<RequisitoList, string>(codigoCategoria));
        }

        /// <summary>
        /// Metodo estatico que obtiene la lista de config de requisitos filtrando por criteria y manejando parametros de paginacion
        /// </summary>
        /// <param name="criteria">criteria para aplicar filtrado de la lista</param>
        /// <param name="start">numero de registro inicial para paginador</param>
        /// <param name="limit">numero de registros por paginacion</param>
        /// <returns>lista de config. requisitos</returns>
        public static RequisitoList GetRequisitoList(RequisitoCriteria criteria, int start, int limit)
        {
            if (null == criteria)
                throw new ArgumentNullException(Mensajes.CriteriaNula);
            if (!criteria.IsValid)
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());
            return DataPortal.Fetch<RequisitoList>(new PagingCriteria(criteria, start, limit));
        }
        /// <summary>
        /// Obtiene requisitos para la gestión de requisitos de procesos de validacion
        /// </summary>
        /// <param name="criteria">datos para filtrar requisitos para ser gestionados</param>
        /// <param name="start">registro inicial para paginador</param>
        /// <returns></returns>
        public static RequisitoList Get(GestorRequisitoCriteria criteria, int start)
        {
            if (null == criteria)
                throw new ArgumentNullException(Mensajes.CriteriaNula);
            if (!criteria.IsValid)
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());
            return DataPortal.Fetch<RequisitoList>(new PagingCriteria(criteria, start));
        }
        #endregion

        private RequisitoList()
        { /* Require use of factory methods */ }

        #endregion
    }
}
