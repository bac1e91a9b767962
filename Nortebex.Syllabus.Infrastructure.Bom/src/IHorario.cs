using System;

namespace Nortebex.Syllabus.Infrastructure.Bom
{
    /// <summary>
    /// Horario de un componente educativo: un día de la semana, de una hora a otra, vigente
    /// entre dos fechas.
    /// </summary>
    public interface IHorario
    {
        /// <summary>
        /// Día de la semana: LUN, MAR, MIE, JUE, VIE, SAB o DOM.
        /// </summary>
        string Dia { get; set; }

        DateTime HoraInicio { get; set; }

        DateTime HoraFin { get; set; }

        DateTime FechaDesde { get; set; }

        DateTime FechaHasta { get; set; }
    }
}
