using System;
using Csla;
using Nortebex.Syllabus.Framework.Common.Util;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    // Criterios de los períodos académicos, cada uno con los valores que envía su consulta
    // (PeriodoAcademicoDao).

    /// <summary>
    /// Períodos vigentes o no vigentes.
    /// </summary>
    [Serializable]
    public class PeriodoAcademicoVigenteCriteria : CriteriaBase
    {
        /// <summary>
        /// Vigencia como la guarda la base de datos (S/N).
        /// </summary>
        internal readonly string _vigente;

        public PeriodoAcademicoVigenteCriteria(bool vigente)
            : base(typeof(PeriodoAcademicoList))
        {
            _vigente = UtilConvert.ToString(vigente);
        }
    }

    /// <summary>
    /// Períodos entre dos fechas.
    /// </summary>
    [Serializable]
    public class PeriodoAcademicoCriteria : CriteriaBase
    {
        internal readonly DateTime _fechaDesde;
        internal readonly DateTime _fechaHasta;

        public PeriodoAcademicoCriteria(DateTime fechaDesde, DateTime fechaHasta)
            : base(typeof(PeriodoAcademicoList))
        {
            _fechaDesde = fechaDesde;
            _fechaHasta = fechaHasta;
        }
    }

    /// <summary>
    /// Períodos en un estado (por su código).
    /// </summary>
    [Serializable]
    public class PeriodoAcademicoEstadoCriteria : CriteriaBase
    {
        internal readonly string _Estado;

        public PeriodoAcademicoEstadoCriteria(string estado)
            : base(typeof(PeriodoAcademicoList))
        {
            _Estado = estado;
        }
    }

    /// <summary>
    /// Período de una actividad (por su código).
    /// </summary>
    [Serializable]
    public class PeriodoAcademicoActividadCriteria : CriteriaBase
    {
        internal readonly string _codigoActividad;

        public PeriodoAcademicoActividadCriteria(string codigoActividad)
            : base(typeof(PeriodoAcademicoInfo))
        {
            _codigoActividad = codigoActividad;
        }
    }

    /// <summary>
    /// Períodos por código, nombre y estado.
    /// </summary>
    [Serializable]
    public class PeriodoAcademicoCodNomEstCriteria : SyCriteriaBase<PeriodoAcademicoCodNomEstCriteria>
    {
        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public int Estado { get; set; }
    }

    /// <summary>
    /// Períodos de matrícula y registro de un estudiante en una variación.
    /// </summary>
    [Serializable]
    public class PeriodoAcademicoMatRegCriteria : SyCriteriaBase<PeriodoAcademicoMatRegCriteria>
    {
        public int EnteId { get; set; }
        public int VariacionId { get; set; }
    }

    /// <summary>
    /// Períodos con autorización de ingreso de resultados de un responsable.
    /// </summary>
    [Serializable]
    public class PeriodoAcademicoAutorizacionIngResCriteria : SyCriteriaBase<PeriodoAcademicoAutorizacionIngResCriteria>
    {
        public int ResponsableAutorizacionId { get; set; }
    }

    /// <summary>
    /// Períodos en que una persona es responsable del ingreso de notas.
    /// </summary>
    [Serializable]
    public class PeriodoAcademicoResponsableIngNotCriteria : SyCriteriaBase<PeriodoAcademicoResponsableIngNotCriteria>
    {
        public int EnteId { get; set; }
    }
}
