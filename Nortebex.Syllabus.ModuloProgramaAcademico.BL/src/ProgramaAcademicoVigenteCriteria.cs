/*
 * Holds one validated periodo académico id and offers two ways to build it: through the data
 * portal with New(), or with a plain public constructor.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.ModuloProgramaAcademico.BL
{
    /// <summary>
    /// Criterios para obtener los Programas Academicos en estado vigente
    /// </summary>
    [Serializable]
    public class ProgramaAcademicoVigenteCriteria : SyCriteriaBase<ProgramaAcademicoVigenteCriteria>
    {
        #region Propiedades

        /// <summary>
        /// Defaults to Int32.MinValue, so a criteria whose id was never assigned carries that value
        /// into validation by the two attributes below.
        /// </summary>
        private static readonly PropertyInfo<Int32> PeriodoAcademicoIdProperty = RegisterProperty<Int32>(new PropertyInfo<Int32>("PeriodoAcademicoId", "Id del periodo academico", Int32.MinValue));
        [IdentificadorEnteroValido]
        [Requerido]
        public Int32 PeriodoAcademicoId
        {
            get { return GetProperty<Int32>(PeriodoAcademicoIdProperty); }
            set { SetProperty<Int32>(PeriodoAcademicoIdProperty, value); }
        }

        #endregion

        #region Métodos de Negocio Base

        public static ProgramaAcademicoVigenteCriteria New()
        {
            return DataPortal.Create<ProgramaAcademicoVigenteCriteria>();
        }

        /// <summary>
        /// Public, so callers can also build the criteria with new and skip the data portal Create
        /// that New() runs.
        /// </summary>
        public ProgramaAcademicoVigenteCriteria()
        {
        }

        #endregion

    }
}
