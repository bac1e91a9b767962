/*
 * Holds the filters for a paged search of components together with their study modalities.
 * ComponenteModalidadList.Get checks IsValid and throws an ArgumentException with the broken rules
 * when it is false. Otherwise it passes this object, with start and limit, in a PagingCriteria to
 * DataPortal.Fetch. It filters by modality instead of by component type, and it has no
 * configuration flag.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloComponenteEducativo.BL
{
    /// <summary>
    /// Criterio de búsqueda de componentes educativos con sus modalidades (<see
    /// cref="ComponenteModalidadList"/>). Los identificadores en null no filtran.
    /// </summary>
    [Serializable]
    public class ComponenteCriteria : SyCriteriaBase<ComponenteCriteria>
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

        private static readonly PropertyInfo<int?> NivelAcademicoIdProperty = RegisterProperty<int?>(p => p.NivelAcademicoId);
        public int? NivelAcademicoId
        {
            get { return GetProperty(NivelAcademicoIdProperty); }
            set { SetProperty(NivelAcademicoIdProperty, value); }
        }

        /// <summary>
        /// A nullable modality id. The result rows carry their own ModalidadId, which is the value
        /// this filter narrows.
        /// </summary>
        private static readonly PropertyInfo<int?> ModalidadIdProperty = RegisterProperty<int?>(p => p.ModalidadId);
        public int? ModalidadId
        {
            get { return GetProperty(ModalidadIdProperty); }
            set { SetProperty(ModalidadIdProperty, value); }
        }

        /// <summary>
        /// Codigo and Nombre are text filters beside the ids. A broken rule on either makes IsValid
        /// false, and the list's Get turns that into an ArgumentException before any fetch.
        /// </summary>
        private static readonly PropertyInfo<string> CodigoProperty = RegisterProperty<string>(p => p.Codigo);
        [CodigoEntidad]
        public string Codigo
        {
            get { return GetProperty(CodigoProperty); }
            set { SetProperty(CodigoProperty, value); }
        }

        private static readonly PropertyInfo<string> NombreProperty = RegisterProperty<string>(p => p.Nombre);
        [NombreEntidad]
        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
            set { SetProperty(NombreProperty, value); }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Creates the criteria through the data portal, because the private constructor allows no
        /// direct new.
        /// </summary>
        public static ComponenteCriteria New()
        {
            return DataPortal.Create<ComponenteCriteria>();
        }

        private ComponenteCriteria()
        { /* Require use of factory methods */ }

        #endregion
    }
}
