using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Serialization;
using Nortebex.Syllabus.Recursos.BL;
using Nortebex.Syllabus.Framework.Core;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Fecha de creación : 26/12/2011 1:35
    ///
    /// Clase que servirá como contenedor de los datos para la clase -> TramiteAcademicoList, y que permitirá facilitar la comunicación con la
    /// capa de acceso a datos para el CRUD de las entidades que representa.
    ///
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=TramiteAcademicoList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class TramiteAcademicoList : SyReadOnlyRootListBase<TramiteAcademicoList, TramiteAcademicoInfo>,
		                               IPagedList<TramiteAcademicoInfo>
    {
        #region Constructores

        /// <summary>
        /// Loads the whole list with no criteria and no paging.
        /// </summary>
        public static TramiteAcademicoList Get()
        {
            return DataPortal.Fetch<TramiteAcademicoList>();
        }

        private TramiteAcademicoList()
        {
        }

        #endregion
        #region Paginación
        /// <summary>
        /// Required by IPagedList. It is only as accurate as whatever sets it after the fetch.
        /// </summary>
        public int TotalResultSetCount { get; set; }
        #endregion

        #region Sorting
        #endregion
    }
}
