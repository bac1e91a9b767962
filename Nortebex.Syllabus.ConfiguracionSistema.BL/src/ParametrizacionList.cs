using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Parametrizaciones de una actividad de servicio (lista de solo lectura de
    /// <see cref="ParametrizacionInfo"/>), por <see cref="ParametrizacionCriteria"/> o por el Id de
    /// la
    /// actividad.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ParametrizacionList;Assembly=Nortebex.Syllabus.ConfiguracionSistema.BL")]
    public class ParametrizacionList : SyReadOnlyRootListBase<ParametrizacionList, ParametrizacionInfo>
    {
        /// <summary>
        /// Parametrizaciones de una actividad de servicio entre dos fechas.
        /// </summary>
        public static ParametrizacionList Get(ParametrizacionCriteria criterio)
        {
            return DataPortal.Fetch<ParametrizacionList>(criterio);
        }

        /// <summary>
        /// Parametrizaciones de una actividad de servicio.
        /// </summary>
        public static ParametrizacionList Get(int actividadServicioId)
        {
            return DataPortal.Fetch<ParametrizacionList>(new SingleCriteria<ParametrizacionList, int>(actividadServicioId));
        }

        private ParametrizacionList()
        { /* Require use of factory methods */ }
    }
}
