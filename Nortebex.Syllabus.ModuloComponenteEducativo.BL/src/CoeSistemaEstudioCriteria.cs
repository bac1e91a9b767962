/*
 * Holds the filters for a paged search of the components in a programme's study system.
 * CoeSistemaEstudioList.Get validates it and throws an ArgumentException with the broken rules
 * when it is invalid. It then sends the criteria, with only a start offset, in a PagingCriteria to
 * DataPortal.Fetch. Unlike the neighbouring criteria it has no code or name text filter, only
 * nullable ids.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloComponenteEducativo.BL
{
    /// <summary>
    /// Criterio de búsqueda de los componentes educativos del sistema de estudios de un programa
    /// académico (<see cref="CoeSistemaEstudioList"/>). Los identificadores en null no filtran.
    /// </summary>
    [Serializable]
    public class CoeSistemaEstudioCriteria : SyCriteriaBase<CoeSistemaEstudioCriteria>
    {
        #region Propiedades

        private static readonly PropertyInfo<int?> AreaFormacionIdProperty = RegisterProperty<int?>(p => p.AreaFormacionId);
        public int? AreaFormacionId
        {
            get { return GetProperty(AreaFormacionIdProperty); }
            set { SetProperty(AreaFormacionIdProperty, value); }
        }

        private static readonly PropertyInfo<int?> UnidadAcademicaIdProperty = RegisterProperty<int?>(p => p.UnidadAcademicaId);
        public int? UnidadAcademicaId
        {
            get { return GetProperty(UnidadAcademicaIdProperty); }
            set { SetProperty(UnidadAcademicaIdProperty, value); }
        }

        /// <summary>
        /// This academic level filter does not exist in the recognition criteria.
        /// ProgramaAcademicoId below picks the programme whose study system is searched.
        /// </summary>
        private static readonly PropertyInfo<int?> NivelAcademicoIdProperty = RegisterProperty<int?>(p => p.NivelAcademicoId);
        public int? NivelAcademicoId
        {
            get { return GetProperty(NivelAcademicoIdProperty); }
            set { SetProperty(NivelAcademicoIdProperty, value); }
        }

        private static readonly PropertyInfo<int?> ProgramaAcademicoIdProperty = RegisterProperty<int?>(p => p.ProgramaAcademicoId);
        public int? ProgramaAcademicoId
        {
            get { return GetProperty(ProgramaAcademicoIdProperty); }
            set { SetProperty(ProgramaAcademicoIdProperty, value); }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// The method is named New rather than NewCoeSistemaEstudioCriteria. The data portal
        /// creates the instance because the constructor is private.
        /// </summary>
        public static CoeSistemaEstudioCriteria New()
        {
            return DataPortal.Create<CoeSistemaEstudioCriteria>();
        }

        private CoeSistemaEstudioCriteria()
        { /* Require use of factory methods */ }

        #endregion
    }
}
