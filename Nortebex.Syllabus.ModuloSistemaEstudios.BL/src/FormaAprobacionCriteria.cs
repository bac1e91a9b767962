/*
 * Search criteria for approval forms by code, name and validation process. Code and name default
 * to an empty string, and the process id defaults to null; each filter holds these values until it
 * is set.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    /// <summary>
    /// Criterio de búsqueda de formas de aprobación por código, nombre y proceso de validación.
    /// </summary>
    [Serializable]
    public class FormaAprobacionCriteria : SyCriteriaBase<FormaAprobacionCriteria>
    {
        private static readonly PropertyInfo<string> CodigoProperty =
            RegisterProperty<string>(new PropertyInfo<string>("Codigo", "Código", string.Empty));
        public string Codigo
        {
            get { return GetProperty<string>(CodigoProperty); }
            set { SetProperty<string>(CodigoProperty, value); }
        }

        private static readonly PropertyInfo<string> NombreProperty =
            RegisterProperty<string>(new PropertyInfo<string>("Nombre", "Nombre", string.Empty));
        public string Nombre
        {
            get { return GetProperty<string>(NombreProperty); }
            set { SetProperty<string>(NombreProperty, value); }
        }

        /// <summary>
        /// Nullable, unlike ProcesoValidacionId on FormaAprobacion, so this criteria can carry no
        /// validation process at all.
        /// </summary>
        private static readonly PropertyInfo<int?> ProcesoValidacionIdProperty =
            RegisterProperty<int?>(new PropertyInfo<int?>("ProcesoValidacionId", "Id del proceso de validación"));
        public int? ProcesoValidacionId
        {
            get { return GetProperty<int?>(ProcesoValidacionIdProperty); }
            set { SetProperty<int?>(ProcesoValidacionIdProperty, value); }
        }

        /// <summary>
        /// Private, so instances are created only through CSLA's data portal or other
        /// reflection-based creation.
        /// </summary>
        private FormaAprobacionCriteria()
        {
        }
    }
}
