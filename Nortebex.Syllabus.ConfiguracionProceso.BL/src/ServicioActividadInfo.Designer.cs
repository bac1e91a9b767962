using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
	[ObjectFactory("Object=ServicioActividadInfo;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class ServicioActividadInfo : SyReadOnlyChildBase<ServicioActividadInfo>
    {
		public string Nombre { get; internal set; }		
		public string Codigo { get; internal set; }

        #region CSLA Factory Methods
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ServicioActividadInfo"/>
        /// </summary>

        private ServicioActividadInfo() { /* Para restringir el uso para que no pueda crear una nueva instancia a el metodo estatico Get. */ }

        internal static ServicioActividadInfo Get(SafeDataReader childData)
        {
            return DataPortal.FetchChild<ServicioActividadInfo>(childData);
		}

		public static ServicioActividadInfo Get(string codigo)
        {
            return DataPortal.Fetch<ServicioActividadInfo>(new SingleCriteria<ServicioActividadInfo, string>(codigo));
        }

        #endregion
    }
}
