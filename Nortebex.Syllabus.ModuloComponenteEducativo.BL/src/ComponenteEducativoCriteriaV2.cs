/*
 * Holds the filters for a paged search of educational components. Besides the filters of
 * ComponenteEducativoCriteria, it can restrict the search by curricular structure.
 * ComponenteEducativoList.Get has an overload for this type that validates it the same way and
 * throws an ArgumentException with the broken rules when IsValid is false. That overload then
 * wraps the criteria with start and limit in a PagingCriteria for DataPortal.Fetch. The two
 * classes share no base beyond SyCriteriaBase, so their repeated properties must be kept in step
 * by hand.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloComponenteEducativo.BL
{
    /// <summary>
    /// Criterio de búsqueda de componentes educativos (<see cref="ComponenteEducativoList"/>) que
    /// además filtra por su estructura curricular. Los identificadores en null no filtran.
    /// </summary>
    [Serializable]
    public class ComponenteEducativoCriteriaV2 : SyCriteriaBase<ComponenteEducativoCriteriaV2>
    {
        #region Propiedades

        /// <summary>
        /// Each PropertyInfo is registered under the name taken from its lambda. The getter and
        /// setter below must pass this same field, or they would read and write another property's
        /// value.
        /// </summary>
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

        private static readonly PropertyInfo<int?> ComponenteTipoIdProperty = RegisterProperty<int?>(p => p.ComponenteTipoId);
        public int? ComponenteTipoId
        {
            get { return GetProperty(ComponenteTipoIdProperty); }
            set { SetProperty(ComponenteTipoIdProperty, value); }
        }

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

        /// <summary>
        /// The three bool flags are independent properties. Nothing in this class prevents more
        /// than one of them from being true at once.
        /// </summary>
        private static readonly PropertyInfo<bool> ConConfiguracionesProperty = RegisterProperty<bool>(p => p.ConConfiguraciones);
        /// <summary>
        /// Solo los componentes que tienen configuraciones.
        /// </summary>
        public bool ConConfiguraciones
        {
            get { return GetProperty(ConConfiguracionesProperty); }
            set { SetProperty(ConConfiguracionesProperty, value); }
        }

        /// <summary>
        /// The two structure flags exist only in this criteria. Code that holds a
        /// ComponenteEducativoCriteria cannot express them and must build this type instead.
        /// </summary>
        private static readonly PropertyInfo<bool> ConEstructuraConfiguracionProperty = RegisterProperty<bool>(p => p.ConEstructuraConfiguracion);
        /// <summary>
        /// Solo los componentes configurados en una estructura curricular.
        /// </summary>
        public bool ConEstructuraConfiguracion
        {
            get { return GetProperty(ConEstructuraConfiguracionProperty); }
            set { SetProperty(ConEstructuraConfiguracionProperty, value); }
        }

        private static readonly PropertyInfo<bool> ConEstructuraIntegradoProperty = RegisterProperty<bool>(p => p.ConEstructuraIntegrado);
        /// <summary>
        /// Solo los componentes integrados en una estructura curricular.
        /// </summary>
        public bool ConEstructuraIntegrado
        {
            get { return GetProperty(ConEstructuraIntegradoProperty); }
            set { SetProperty(ConEstructuraIntegradoProperty, value); }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Builds the instance through the data portal. The caller sets the filters afterwards and
        /// then passes the criteria to ComponenteEducativoList.Get with start and limit.
        /// </summary>
        public static ComponenteEducativoCriteriaV2 New()
        {
            return DataPortal.Create<ComponenteEducativoCriteriaV2>();
        }

        private ComponenteEducativoCriteriaV2()
        { /* Require use of factory methods */ }

        #endregion
    }
}
