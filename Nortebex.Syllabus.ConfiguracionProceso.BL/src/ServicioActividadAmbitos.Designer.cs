using System;
using Nortebex.Syllabus.Framework;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
	[ObjectFactory("Object=ServicioActividadAmbitos;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class ServicioActividadAmbitos : SyEditableChildListBase<ServicioActividadAmbitos, ServicioActividadAmbito>
    {
        #region CSLA Factory Methods
        internal static ServicioActividadAmbitos New()
        {
            return DataPortal.CreateChild<ServicioActividadAmbitos>();
        }

        internal static ServicioActividadAmbitos Get(int padre)
        {
            return DataPortal.Fetch<ServicioActividadAmbitos>(padre);
        }
        #endregion

        /// <summary>
        /// Inicializa una nueva instancia de la calse <see cref="ServicioActividadAmbitos"/>
        /// </summary>
        private ServicioActividadAmbitos() { /* Require use of factory method */ }
	}

}
