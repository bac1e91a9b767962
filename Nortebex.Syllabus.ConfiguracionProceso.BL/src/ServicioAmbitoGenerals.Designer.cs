using System;
using Nortebex.Syllabus.Framework;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Nucleo.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
	[ObjectFactory("Object=ServicioAmbitoGenerals;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class ServicioAmbitoGenerals : SyEditableChildListBase<ServicioAmbitoGenerals, ServicioAmbitoGeneral>
    {
        /// <summary>
        /// Inicializa una nueva instancia de la calse <see cref="ServicioAmbitoGenerals"/>
        /// </summary>
        private ServicioAmbitoGenerals() { /* Restringe el uso del constructor, es necesario crear a través de los métodos */ }

        #region CSLA Factory Methods
        internal static ServicioAmbitoGenerals New()
        {
            return DataPortal.CreateChild<ServicioAmbitoGenerals>();
        }

        internal static ServicioAmbitoGenerals Get(int padreId)
        {
            return DataPortal.Fetch<ServicioAmbitoGenerals>(padreId);
        }
        #endregion
    }

}
