using System;
using Nortebex.Syllabus.Framework;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
	[ObjectFactory("Object=ServicioActividads;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class ServicioActividads : SyEditableChildListBase<ServicioActividads, ServicioActividad>
    {
        /// <summary>
        /// Inicializa una nueva instancia de la calse <see cref="ServicioActividads"/>
        /// </summary>
        private ServicioActividads() { /* Restringe el uso del constructor, es necesario crear a través de los métodos */ }

        #region CSLA Factory Methods
        internal static ServicioActividads New()
        {
            return DataPortal.CreateChild<ServicioActividads>();
        }

        internal static ServicioActividads Get(int padreId)
        {
            return DataPortal.Fetch<ServicioActividads>(padreId);
        }
        #endregion
    }

}
