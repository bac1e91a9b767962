using System;
using Nortebex.Syllabus.Framework;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
	[ObjectFactory("Object=ServicioList;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class ServicioList : SyReadOnlyRootListBase<ServicioList, ServicioInfo>,
        IPagedList<ServicioInfo>
    {
        #region Constructores
        /// <summary>
        /// Inicializa una nueva instancia de la calse <see cref="ServicioList"/>
        /// </summary>
        private ServicioList() { /* Se restringe el uso para que no pueda crear a una nueva instancia, usar el metodo estatico Get*. */ }
        #endregion Constructores

		public static ServicioList Get()
        {
            return DataPortal.Fetch<ServicioList>();
        }

        public static ServicioList Get(int servicioId)
        {
            return DataPortal.Fetch<ServicioList>(new SingleCriteria<ServicioList, int>(servicioId));
		}
		
        #region IPagedList Interface

		/// <summary>
		/// Total Number of records in database(supports paged data)
		/// </summary>
		public int TotalResultSetCount { get; set; }

		#endregion
	}

}
