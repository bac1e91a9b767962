using System;
using Nortebex.Syllabus.Framework;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
	[ObjectFactory("Object=ServicioActividadList;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class ServicioActividadList : SyReadOnlyRootListBase<ServicioActividadList, ServicioActividadInfo>, 
        IPagedList<ServicioActividadInfo>
    {
        #region Constructores
        /// <summary>
        /// Inicializa una nueva instancia de la calse <see cref="ServicioActividadList"/>
        /// </summary>
        private ServicioActividadList() { /* Se restringe el uso para que no pueda crear a una nueva instancia, usar el metodo estatico Get*. */ }
        #endregion Constructores

        public static ServicioActividadList Get()
        {
            return DataPortal.Fetch<ServicioActividadList>();
        }

        public static ServicioActividadList Get(ServicioActividadCriteria criteria)
        {
            Guard.AgainstArgumentNull(criteria, Mensajes.CriteriaNula);
            if (!criteria.IsValid)
            {
                throw new ArgumentException(criteria.BrokenRulesCollection.ToString());
            }

            return DataPortal.Fetch<ServicioActividadList>(criteria);
        }

        public ServicioActividadInfo GetServicioActividad(string codigo)
        {
            Guard.AgainstNullOrEmptyString(codigo, "codigo no puede ser vacio o nulo");

            foreach (ServicioActividadInfo actividad in this)
                if (actividad.Codigo == codigo)
                    return actividad;

            throw new IndexOutOfRangeException(String.Format(" El codigo {0}, de la actividad-servicio no existe en el listado..", codigo));
        }


        #region IPagedList Interface

		/// <summary>
		/// Total Number of records in database(supports paged data)
		/// </summary>
		public int TotalResultSetCount { get; set; }

		#endregion
	}

}
