using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
	[ObjectFactory("Object=ServicioInfo;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class ServicioInfo : SyReadOnlyChildBase<ServicioInfo>
    {
		public string Codigo { get; internal set; }		
		public string Nombre { get; internal set; }

        #region CSLA Factory Methods
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ServicioInfo"/>
        /// </summary>
        private ServicioInfo() { /* Para restringir el uso para que no pueda crear una nueva instancia a el metodo estatico Get. */ }

        internal static ServicioInfo Get(SafeDataReader childData)
        {
            return DataPortal.FetchChild<ServicioInfo>(childData);
        }
        #endregion
    }
}
