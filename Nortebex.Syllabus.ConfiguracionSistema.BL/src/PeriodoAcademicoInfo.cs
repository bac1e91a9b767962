using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Período académico de solo lectura, elemento de <see cref="PeriodoAcademicoList"/>.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=PeriodoAcademicoInfo;Assembly=Nortebex.Syllabus.ConfiguracionSistema.BL")]
    public class PeriodoAcademicoInfo : SyReadOnlyChildBase<PeriodoAcademicoInfo>
    {
        public string Codigo { get; internal set; }
        public string Nombre { get; internal set; }
        public string Descripcion { get; internal set; }
        public DateTime FechaDesde { get; internal set; }
        public DateTime FechaHasta { get; internal set; }
        /// <summary>
        /// Identificador del estado del período; <see cref="EstadoNombre"/> es su nombre.
        /// </summary>
        public int Estado { get; internal set; }
        public string EstadoNombre { get; internal set; }
        public Guid Guid { get; internal set; }
        public Guid EstadoGuid { get; internal set; }

        private PeriodoAcademicoInfo()
        { /* Require use of factory methods */ }
    }
}
