using System;
using Csla;
using Csla.Data;
using Csla.Serialization;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Validation;
using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Recursos.BL;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    /// <summary>
    /// Criterio de búsqueda por código o nombre de requisito
    /// </summary>
    [Serializable()]
    public partial class RequisitoCriteria : SyCriteriaBase<RequisitoCriteria>
    {
        #region Propiedades

        /// <summary>
        /// Criteria properties use CSLA registration so the validation attributes below run against
        /// them.
        /// </summary>
        private static PropertyInfo<string> CodigoProperty = RegisterProperty<string>(c => c.Codigo);
        /// <summary>
        /// OBTIENE O ESTABLECE EL CRITERIO DETERMINADO POR EL Código
        /// </summary>
        [CodigoEntidad]
        public string Codigo
        {
            get { return GetProperty(CodigoProperty); }
            set { SetProperty(CodigoProperty, value); }
        }


        /// <summary>
        /// Nullable so an unset value can be told apart from a real identifier.
        /// </summary>
        private static PropertyInfo<int?> TipoValidacionIdProperty = RegisterProperty<int?>(c => c.TipoValidacionId);
        /// <summary>
        /// OBTIENE O ESTABLECE EL CRITERIO DETERMINADO POR EL ID DEL Tipo de Validación
        /// </summary>
        public int? TipoValidacionId
        {
            get { return GetProperty(TipoValidacionIdProperty); }
            set { SetProperty(TipoValidacionIdProperty, value); }
        }
        private static PropertyInfo<string> NombreProperty = RegisterProperty<string>(c => c.Nombre);
        /// <summary>
        /// OBTIENE O ESTABLECE EL CRITERIO DETERMINADO POR EL NOMBRE
        /// </summary>
        [NombreEntidad]
        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
            set { SetProperty(NombreProperty, value); }
        }

        /// <summary>
        /// Null leaves the service filter unset; a value narrows the search to that service.
        /// </summary>
        private static PropertyInfo<int?> ServicioIdProperty = RegisterProperty<int?>(p => p.ServicioId);
        /// <summary>
        /// Obtiene o establece el id del servicio
        /// </summary>
        public int? ServicioId
        {
            get
            {
                return GetProperty(ServicioIdProperty);
            }
            set
            {
                SetProperty(ServicioIdProperty, value);
            }
        }

        /// <summary>
        /// Null leaves the student type filter unset.
        /// </summary>
        private static PropertyInfo<int?> TipoEstudianteIdProperty = RegisterProperty<int?>(p => p.TipoEstudianteId);
        /// <summary>
        /// Obtiene o establece el tipo de estudiante id
        /// </summary>
        public int? TipoEstudianteId
        {
            get
            {
                return GetProperty(TipoEstudianteIdProperty);
            }
            set
            {
                SetProperty(TipoEstudianteIdProperty, value);
            }
        }

        #endregion
        #region Metodos

        #region Factory Methods

        /// <summary>
        /// Metodo estatico que obtiene una instancia de <see cref="RequisitoCriteria"/>
        /// </summary>
        /// <returns>instancia de criteria</returns>
        public static RequisitoCriteria New()
        {
            return DataPortal.Create<RequisitoCriteria>();
        }

        /// <summary>
        /// Public constructor is kept so the criteria can be built directly, e.g. by serialization.
        /// </summary>
        public RequisitoCriteria() { }
        #endregion

        #endregion
    }
}
