using System;
using Csla;
using Csla.Data;
using System.Data.SqlClient;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase que implementa la configuracion de la entidad de tipo read only
    /// PersonaList
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=PersonaList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class PersonaList : SyReadOnlyRootListBase<PersonaList, PersonaInfo>,
        IPagedList<PersonaInfo> 
    
    {
        #region Propiedades

        /// <summary>
        /// Total de registros en el resultado.
        /// </summary>
        public int TotalResultSetCount { get; set; }
        
        #endregion

        #region Factory Methods

        /// <summary>
        /// Buscar una persona por criterios especificos
        /// </summary>
        /// <param name="criteria">Criterio avanzado de búsqueda</param>
        /// <param name="start">Registro inicial de búsqueda</param>
        /// <param name="limit">Número máximo de registros</param>
        /// <returns></returns>
        public static PersonaList GetPersonaList(PersonaCriterioAvanzado criteria,
                                                int start,
                                                int limit)
        {
            // A null criteria fails before any data access.
            if (criteria == null)
                throw new ArgumentNullException(Nortebex.Syllabus.Recursos.BL.Mensajes.CriteriaNula);

            // An invalid criteria throws with no message, unlike the account list, which includes
            // the broken rules text.
            if (!criteria.IsValid)
                throw new System.ArgumentException();

            // start and limit go unchanged into the paging criteria; TotalResultSetCount is filled
            // by the fetch.
            return DataPortal.Fetch<PersonaList>(new PagingCriteria(criteria, start, limit));
        }

        /// <summary>
        /// Factory method para crear una instancia de la clase PersonaList.
        /// </summary>
        /// <param name="rol">Código del rol del cuentaSistemaRol la persona</param>
        /// <returns>Instancia de la clase PersonaList</returns>
        public static PersonaList Get(string rol)
        {
            // Lists persons by role code; a null or unknown code is passed on unchanged to the
            // fetch.
            return DataPortal.Fetch<PersonaList>(new SingleCriteria<PersonaList, string>(rol));
        }

        /// <summary>
        /// Constructor de la entidad agregado por defecto por la infraestructura Csla
        /// </summary>
        private PersonaList()
        {}

        #endregion
    }
}
