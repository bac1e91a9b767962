/*
 * Holds the filter values for a paged search of recognized educational components.
 * CoeReconocimientoList.Get checks IsValid and throws an ArgumentException built from the broken
 * rules when it is false. Otherwise it wraps this object and the start offset in a PagingCriteria
 * for DataPortal.Fetch, and it passes no page size. Every value is a CSLA managed property, so
 * each getter and setter must pass its own registered PropertyInfo key.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloComponenteEducativo.BL
{
    /// <summary>
    /// Criterio de búsqueda de los componentes educativos reconocidos en un programa académico
    /// (<see cref="CoeReconocimientoList"/>). Los identificadores en null no filtran.
    /// </summary>
    [Serializable]
    public class CoeReconocimientoCriteria : SyCriteriaBase<CoeReconocimientoCriteria>
    {
        #region Propiedades

        /// <summary>
        /// Registered once for the type. The lambda binds the metadata to the name AreaFormacionId,
        /// so renaming the property also renames the key that GetProperty and SetProperty read and
        /// write.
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

        /// <summary>
        /// Of the criteria types here, only this search can also narrow by operating unit.
        /// </summary>
        private static readonly PropertyInfo<int?> UnidadOperativaIdProperty = RegisterProperty<int?>(p => p.UnidadOperativaId);
        public int? UnidadOperativaId
        {
            get { return GetProperty(UnidadOperativaIdProperty); }
            set { SetProperty(UnidadOperativaIdProperty, value); }
        }

        private static readonly PropertyInfo<int?> ProgramaAcademicoIdProperty = RegisterProperty<int?>(p => p.ProgramaAcademicoId);
        public int? ProgramaAcademicoId
        {
            get { return GetProperty(ProgramaAcademicoIdProperty); }
            set { SetProperty(ProgramaAcademicoIdProperty, value); }
        }

        /// <summary>
        /// If a rule on Codigo or Nombre breaks, IsValid turns false and the list's Get throws an
        /// ArgumentException before any fetch is made.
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

        private static readonly PropertyInfo<bool> ConConfiguracionesProperty = RegisterProperty<bool>(p => p.ConConfiguraciones);
        /// <summary>
        /// Solo los componentes que tienen configuraciones.
        /// </summary>
        public bool ConConfiguraciones
        {
            get { return GetProperty(ConConfiguracionesProperty); }
            set { SetProperty(ConConfiguracionesProperty, value); }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// The data portal builds the instance because the constructor is private, and its create
        /// step runs before the caller sets any filter. Call this method, then set the filters.
        /// </summary>
        public static CoeReconocimientoCriteria NewCoeReconocimientoCriteria()
        {
            return DataPortal.Create<CoeReconocimientoCriteria>();
        }

        private CoeReconocimientoCriteria()
        { /* Require use of factory methods */ }

        #endregion
    }
}
