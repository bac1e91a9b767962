using System;
using System.Collections;
using System.Collections.Generic;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Lista de informacion dirección de la persona
    /// </summary>
    [System.Serializable]
    [NotAuthorize]
    [ObjectFactory("Object=PersonaDireccionList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class PersonaDireccionList : SyReadOnlyRootListBase<PersonaDireccionList, PersonaDireccionInfo>,
        IPagedList<PersonaDireccionInfo>, IList<PersonaDireccionInfo>, ICollection<PersonaDireccionInfo>, IEnumerable<PersonaDireccionInfo>,
        IEnumerable, IAuthorized
    {
        #region constructores

        private PersonaDireccionList()
        { }

        /// <summary>
        /// Recuperar información de dirección asociado a un ente persona y/o dirección
        /// </summary>
        /// <param name="filter">Identificador de la Dirección</param>
        /// <returns> Lista de información  dirección relacionados a una persona.</returns>
        public static PersonaDireccionList Get(int filter)
        {
            // The integer is the only criterion; the factory decides whether it identifies a
            // person or an address.
            return DataPortal.Fetch<PersonaDireccionList>(new SingleCriteria<PersonaDireccionList, int>(filter));
        }

        #endregion

        /// <summary>
        /// Total number of rows across all pages for paging. Settable so the fetch can fill it, and
        /// independent of how many items this page holds.
        /// </summary>
        public int TotalResultSetCount { get; set; }
    }
}
