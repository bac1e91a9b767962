using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Data;
using System.Data.SqlClient;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Dal;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Esta lista, representa los correos de la persona
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=PersonaCorreoList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    [NotAuthorize()]
    public class PersonaCorreoList : SyReadOnlyRootListBase<PersonaCorreoList, PersonaCorreoInfo>, IPagedList<PersonaCorreoInfo>, IAuthorized
    {
        #region "Métodos Factory"

        /// <summary>
        /// Obtiene una lista de PersonaCorreo dependiendo de su filtro
        /// </summary>
        /// <param name="filter">Filtro</param>
        /// <returns></returns>
        public static PersonaCorreoList Get(int filter)
        {
            // The int is the person whose e-mails are listed.
            return DataPortal.Fetch<PersonaCorreoList>(new Csla.SingleCriteria<PersonaCorreoList, Int32>(filter));
        }

        private PersonaCorreoList()
        {
            /* force use of factory methods */
        }
        #endregion

        #region "Propiedades"

        /// <summary>
        /// Contiene el número de registros totales que se encuentran disponibles si es que no se desea cargar todo el dataset.
        /// </summary>
        public int TotalResultSetCount { get; set; }

        #endregion
    }
}
