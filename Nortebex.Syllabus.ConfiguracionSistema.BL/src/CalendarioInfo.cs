using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Calendario hallado por <see cref="CalendarioCriteria"/>, con los nombres de su servicio y
    /// su período.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=CalendarioInfo;Assembly=Nortebex.Syllabus.ConfiguracionSistema.BL")]
    public class CalendarioInfo : SyReadOnlyChildBase<CalendarioInfo>
    {
        public string Codigo { get; internal set; }
        public string Nombre { get; internal set; }
        public string ServicioNombre { get; internal set; }
        public string PeriodoAcademicoNombre { get; internal set; }

        private CalendarioInfo()
        { /* Require use of factory methods */ }
    }
}
