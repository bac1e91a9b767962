using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
	[ObjectFactory("Object=EjeFormacionInfo;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class EjeFormacionInfo : SyReadOnlyChildBase<EjeFormacionInfo>
    {
		public string Codigo { get; internal set; }		
		public string Nombre { get; internal set; }		
		public string Descripcion { get; internal set; }		

        #region CSLA Factory Methods
        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="EjeFormacionInfo"/>
        /// </summary>
        private EjeFormacionInfo() { /* Para restringir el uso para que no pueda crear una nueva instancia a el metodo estatico Get. */ }

        internal static EjeFormacionInfo GetEjeFormacionInfo(SafeDataReader childData)
        {
            return DataPortal.FetchChild<EjeFormacionInfo>(childData);
        }
        #endregion
    }
}
