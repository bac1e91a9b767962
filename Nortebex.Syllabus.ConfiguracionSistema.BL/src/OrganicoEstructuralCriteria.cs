using System;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionSistema.BL
{
    /// <summary>
    /// Filtros de búsqueda del orgánico estructural: el tipo de cargo y, cuando aplican, el área
    /// de formación, la unidad académica, el nivel académico, la modalidad y el programa académico.
    /// </summary>
    [Serializable]
    public class OrganicoEstructuralCriteria : SyCriteriaBase<OrganicoEstructuralCriteria>
    {
        #region Propiedades
        /// <summary>
        /// Identificador del tipo de cargo
        /// </summary>
        public int TipoCargoId { get; set; }
        /// <summary>
        /// Identificador del área de formación
        /// </summary>
        public int? AreaFormacionId { get; set; }
        /// <summary>
        /// Identificador de la unidad académica
        /// </summary>
        public int? UnidadAcademicaId { get; set; }
        /// <summary>
        /// Identificador del nivel académico
        /// </summary>
        public int? NivelAcademicoId { get; set; }
        /// <summary>
        /// Identificador del tipo de modalidad
        /// </summary>
        public int? ModalidadId { get; set; }
        /// <summary>
        /// Identificador del programa académico
        /// </summary>
        public int? ProgramaAcademicoId { get; set; }
        #endregion
    }
}
