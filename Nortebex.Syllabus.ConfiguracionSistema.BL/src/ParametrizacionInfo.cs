using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Parametrización de solo lectura, elemento de <see cref="ParametrizacionList"/>: la
    /// actividad del servicio y sus fechas.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ParametrizacionInfo;Assembly=Nortebex.Syllabus.ConfiguracionSistema.BL")]
    public class ParametrizacionInfo : SyReadOnlyChildBase<ParametrizacionInfo>
    {
        /// <summary>
        /// Identificador de la actividad del servicio.
        /// </summary>
        public int ServicioId { get; internal set; }
        public DateTime FechaInicio { get; internal set; }
        public DateTime FechaFin { get; internal set; }

        private ParametrizacionInfo()
        { /* Require use of factory methods */ }
    }
}
