using System;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Criterio de las parametrizaciones (<see cref="ParametrizacionList"/>) de una actividad de
    /// servicio entre dos fechas.
    /// </summary>
    [Serializable]
    public class ParametrizacionCriteria : SyCriteriaBase<ParametrizacionCriteria>
    {
        public int ActividadServicioId { get; set; }
        public DateTime FechaDesde { get; set; }
        public DateTime FechaHasta { get; set; }
    }
}
