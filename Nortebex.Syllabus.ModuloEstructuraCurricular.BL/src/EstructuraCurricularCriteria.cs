/*
 * Holds the four optional filters for a curricular-structure search as CSLA managed properties.
 * Each id is an int?, so it can be left unset. Instances come only from New, which goes through
 * the data portal. The object is then passed to EstructuraCurricularSimpleList.Get, which rejects
 * a null criteria.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloEstructuraCurricular.BL
{
    /// <summary>
    /// Criterio de búsqueda de estructuras curriculares por programa académico, modalidad, unidad
    /// académica y nivel académico.
    /// </summary>
    [Serializable]
    public class EstructuraCurricularCriteria : SyCriteriaBase<EstructuraCurricularCriteria>
    {
        /// <summary>
        /// Registered with an explicit name string and a friendly description. The string must
        /// match the property name, because CSLA links the PropertyInfo to the property by that
        /// name.
        /// </summary>
        private static readonly PropertyInfo<int?> ProgramaAcademicoIdProperty =
            RegisterProperty<int?>(new PropertyInfo<int?>("ProgramaAcademicoId", "Id del programa académico"));
        public int? ProgramaAcademicoId
        {
            get { return GetProperty<int?>(ProgramaAcademicoIdProperty); }
            set { SetProperty<int?>(ProgramaAcademicoIdProperty, value); }
        }

        private static readonly PropertyInfo<int?> ModalidadIdProperty =
            RegisterProperty<int?>(new PropertyInfo<int?>("ModalidadId", "Id de la modalidad"));
        public int? ModalidadId
        {
            get { return GetProperty<int?>(ModalidadIdProperty); }
            set { SetProperty<int?>(ModalidadIdProperty, value); }
        }

        private static readonly PropertyInfo<int?> UnidadAcademicaIdProperty =
            RegisterProperty<int?>(new PropertyInfo<int?>("UnidadAcademicaId", "Id de la unidad académica"));
        public int? UnidadAcademicaId
        {
            get { return GetProperty<int?>(UnidadAcademicaIdProperty); }
            set { SetProperty<int?>(UnidadAcademicaIdProperty, value); }
        }

        private static readonly PropertyInfo<int?> NivelAcademicoIdProperty =
            RegisterProperty<int?>(new PropertyInfo<int?>("NivelAcademicoId", "Id del nivel académico"));
        public int? NivelAcademicoId
        {
            get { return GetProperty<int?>(NivelAcademicoIdProperty); }
            set { SetProperty<int?>(NivelAcademicoIdProperty, value); }
        }

        /// <summary>
        /// Created through DataPortal.Create rather than new, so the framework's create step runs.
        /// The private constructor below blocks direct construction.
        /// </summary>
        public static EstructuraCurricularCriteria New()
        {
            return DataPortal.Create<EstructuraCurricularCriteria>();
        }

        private EstructuraCurricularCriteria()
        {
        }
    }
}
