using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL
{
    /// <summary>
    /// Detalle de un horario de docente: el día, las fechas entre las que rige y las horas.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=DocenteHorarioDetalleInfo;Assembly=Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL")]
    public class DocenteHorarioDetalleInfo : SyReadOnlyChildBase<DocenteHorarioDetalleInfo>
    {
        public bool Vigente { get; internal set; }
        public string DiaNombre { get; internal set; }
        public DateTime? FechaInicio { get; internal set; }
        public DateTime? FechaFin { get; internal set; }
        public DateTime? HoraInicio { get; internal set; }
        public DateTime? HoraFin { get; internal set; }

        private DocenteHorarioDetalleInfo()
        { /* Require use of factory methods */ }
    }
}
