using System;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Criterio de búsqueda de calendarios: código, nombre, servicio y período académico.
    /// </summary>
    [Serializable]
    public class CalendarioCriteria : SyCriteriaBase<CalendarioCriteria>
    {
        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public int ServicioId { get; set; }
        public int PeriodoAcademicoId { get; set; }
    }
}
