/*
 * Search criteria for offered components. ComponenteEducativoOfertadoList.Get rejects a null
 * criteria through Guard and wraps this one in a PagingCriteria with start and limit. The four
 * nullable ids and the code and name are kept as CSLA managed properties, which lets the criteria
 * carry validation rules. Get throws ArgumentException with the broken-rules text when IsValid is
 * false. Create it with New and fill in the properties before calling Get.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloOfertaAcademicaV2.BL
{
    /// <summary>
    /// Criterio de búsqueda de los componentes educativos ofertados en un período académico
    /// (<see cref="ComponenteEducativoOfertadoList"/>). Los identificadores en null no filtran.
    /// </summary>
    [Serializable]
    public class ComponenteEducativoOfertadoAvanzadoCriteria : SyCriteriaBase<ComponenteEducativoOfertadoAvanzadoCriteria>
    {
        #region Propiedades

        /// <summary>
        /// Each PropertyInfo is static readonly and registered once for the type, with its name
        /// taken from the lambda.
        /// </summary>
        private static readonly PropertyInfo<int?> PeriodoAcademicoIdProperty = RegisterProperty<int?>(p => p.PeriodoAcademicoId);
        public int? PeriodoAcademicoId
        {
            get { return GetProperty(PeriodoAcademicoIdProperty); }
            set { SetProperty(PeriodoAcademicoIdProperty, value); }
        }

        private static readonly PropertyInfo<int?> NivelAcademicoIdProperty = RegisterProperty<int?>(p => p.NivelAcademicoId);
        public int? NivelAcademicoId
        {
            get { return GetProperty(NivelAcademicoIdProperty); }
            set { SetProperty(NivelAcademicoIdProperty, value); }
        }

        private static readonly PropertyInfo<int?> ModalidadIdProperty = RegisterProperty<int?>(p => p.ModalidadId);
        public int? ModalidadId
        {
            get { return GetProperty(ModalidadIdProperty); }
            set { SetProperty(ModalidadIdProperty, value); }
        }

        private static readonly PropertyInfo<int?> ComponenteTipoIdProperty = RegisterProperty<int?>(p => p.ComponenteTipoId);
        public int? ComponenteTipoId
        {
            get { return GetProperty(ComponenteTipoIdProperty); }
            set { SetProperty(ComponenteTipoIdProperty, value); }
        }

        private static readonly PropertyInfo<string> CodigoProperty = RegisterProperty<string>(p => p.Codigo);
        /// <summary>
        /// Whatever rules apply to Codigo and Nombre, including any tied to these attributes, count
        /// toward IsValid, which Get checks before fetching.
        /// </summary>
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
        /// Goes through DataPortal.Create rather than new, so the framework's create step runs.
        /// </summary>
        public static ComponenteEducativoOfertadoAvanzadoCriteria New()
        {
            return DataPortal.Create<ComponenteEducativoOfertadoAvanzadoCriteria>();
        }

        /// <summary>
        /// Private, so New is the only public way to obtain a criteria.
        /// </summary>
        private ComponenteEducativoOfertadoAvanzadoCriteria()
        { /* Require use of factory methods */ }

        #endregion
    }
}
