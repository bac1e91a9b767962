using System;

namespace Nortebex.Syllabus.Infrastructure.Bom.Parameterization
{
    /// <summary>
    /// Horario de un componente educativo en una solicitud de matrícula.
    /// </summary>
    [Serializable]
    public class Horario : IHorario
    {
        public string Dia { get; set; }

        public DateTime HoraInicio { get; set; }

        public DateTime HoraFin { get; set; }

        public DateTime FechaDesde { get; set; }

        public DateTime FechaHasta { get; set; }
    }
}
