using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Configuración de una actividad de servicio en un calendario, de solo lectura: fechas,
    /// códigos de la actividad y del servicio, período académico y vigencia. La llena la fábrica de
    /// objetos.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ActividadInfo;Assembly=Nortebex.Syllabus.ConfiguracionSistema.BL")]
    public class ActividadInfo : SyReadOnlyChildBase<ActividadInfo>
    {
        #region Propiedades

        /// <summary>
        /// Identificador del calendario.
        /// </summary>
        public int CalendarioId { get; internal set; }
        /// <summary>
        /// Identificador de la actividad del servicio.
        /// </summary>
        public int ActividadServicioId { get; internal set; }
        public DateTime FechaInicio { get; internal set; }
        public DateTime FechaFin { get; internal set; }
        public string ActividadCodigo { get; internal set; }
        public string ServicioCodigo { get; internal set; }
        /// <summary>
        /// Identificador del período académico.
        /// </summary>
        public int PeriodoAcademicoId { get; internal set; }
        public bool Vigente { get; internal set; }

        #endregion

        private ActividadInfo()
        { /* Require use of factory methods */ }
    }
}
