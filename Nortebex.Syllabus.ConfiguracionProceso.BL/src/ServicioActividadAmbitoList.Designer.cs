using System;
using Nortebex.Syllabus.Framework;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
	[ObjectFactory("Object=ServicioActividadAmbitoList;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class ServicioActividadAmbitoList : SyReadOnlyRootListBase<ServicioActividadAmbitoList, ServicioActividadAmbitoInfo>,
        IPagedList<ServicioActividadAmbitoInfo>, IAuthorized
    {
        #region Constructores
        /// <summary>
        /// Inicializa una nueva instancia de la calse <see cref="ServicioActividadAmbitoList"/>
        /// </summary>
        private ServicioActividadAmbitoList() { /* Se restringe el uso para que no pueda crear a una nueva instancia, usar el metodo estatico Get*. */ }
        #endregion Constructores

		public static ServicioActividadAmbitoList Get(int filter)
        {
            return DataPortal.Fetch<ServicioActividadAmbitoList>(new SingleCriteria<ServicioActividadAmbitoList, int>(filter));
		}

        #region IPagedList Interface

		/// <summary>
		/// Total Number of records in database(supports paged data)
		/// </summary>
		public int TotalResultSetCount { get; set; }

		#endregion
	}

}
