/*
 * Defines a read-only list of service-requisito usage rows fetched by one integer filter, together
 * with its item type. Each item holds the service id, the requisito id and the id of the link
 * between them. The list satisfies IPagedList through a settable total count, and Requisito
 * exposes a property of this list type.
 */
using System;
using Csla;
using Csla.Security;
using System.Security.Permissions;
using Csla.DataPortalClient;
using Csla.Data;
using Csla.Server;
using System.Data.SqlClient;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=RequisitoServicioIsUtilizadoList;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class RequisitoServicioIsUtilizadoList : SyReadOnlyRootListBase<RequisitoServicioIsUtilizadoList, RequisitoServicioIsUtilizadoInfo>, IPagedList<RequisitoServicioIsUtilizadoInfo>
    {

        /// <summary>
        /// Publicly settable total required by IPagedList. This class never assigns it, so it stays
        /// 0 unless set elsewhere.
        /// </summary>
        public int TotalResultSetCount { get; set; }
        #region Factory Methods

        public static RequisitoServicioIsUtilizadoList GetRequisitoServicioIsUtilizadoList(int filter)
        {
            // The int is wrapped in a SingleCriteria. The fetch that receives this criteria
            // decides what it filters on.
            return DataPortal.Fetch<RequisitoServicioIsUtilizadoList>(new SingleCriteria<RequisitoServicioIsUtilizadoList, int>(filter));
        }
        #endregion

        #region Constructors

        private RequisitoServicioIsUtilizadoList()
        {
            // require use of factory methods
        }
        #endregion
    }


    [Serializable]
    [ObjectFactory("Object=RequisitoServicioIsUtilizadoInfo;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class RequisitoServicioIsUtilizadoInfo : SyReadOnlyChildBase<RequisitoServicioIsUtilizadoInfo>
    {
        #region Propiedades

        /// <summary>
        /// Integer ids with internal setters, unlike the decimal ids in RequisitoServicioInfo.
        /// </summary>
        public int ServicioId { get; internal set; }
        public int RequisitoId { get; internal set; }
        public int RequisitoServicioId { get; internal set; }
        #endregion

        #region Factory Methods
        /// <summary>
        /// Internal, so only code in this assembly can build an item from a reader.
        /// </summary>
        internal static RequisitoServicioIsUtilizadoInfo GetRequisitoServicioIsUtilizadoInfo(SafeDataReader childData)
        {
            return DataPortal.FetchChild<RequisitoServicioIsUtilizadoInfo>(childData);
        }
        #endregion

        #region Constructors

        private RequisitoServicioIsUtilizadoInfo()
        {
            // require use of factory methods
        }

        #endregion
    }
}
