/*
 * Carries the filters for a study system search, by name, code and approval form. The two text
 * filters default to string.Empty. FormaAprobacionId is nullable and starts as null, so an unset
 * approval form can be told apart from any id.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ModuloSistemaEstudios.BL
{
    /// <summary>
    /// Criterio de búsqueda de sistemas de estudio por nombre, código y forma de aprobación.
    /// </summary>
    [Serializable]
    public class SistemaEstudioCriteria : SyCriteriaBase<SistemaEstudioCriteria>
    {
        /// <summary>
        /// The second argument is the friendly name CSLA uses for the property, and the third is
        /// its default value.
        /// </summary>
        private static readonly PropertyInfo<string> NombreProperty =
            RegisterProperty<string>(new PropertyInfo<string>("Nombre", "Nombre", string.Empty));
        public string Nombre
        {
            get { return GetProperty<string>(NombreProperty); }
            set { SetProperty<string>(NombreProperty, value); }
        }

        private static readonly PropertyInfo<string> CodigoProperty =
            RegisterProperty<string>(new PropertyInfo<string>("Codigo", "Código", string.Empty));
        public string Codigo
        {
            get { return GetProperty<string>(CodigoProperty); }
            set { SetProperty<string>(CodigoProperty, value); }
        }

        /// <summary>
        /// No default value is given here, so this filter starts as null.
        /// </summary>
        private static readonly PropertyInfo<int?> FormaAprobacionIdProperty =
            RegisterProperty<int?>(new PropertyInfo<int?>("FormaAprobacionId", "Id de la forma de aprobación"));
        public int? FormaAprobacionId
        {
            get { return GetProperty<int?>(FormaAprobacionIdProperty); }
            set { SetProperty<int?>(FormaAprobacionIdProperty, value); }
        }

        /// <summary>
        /// Instances come from outside code through the framework, not through a public
        /// constructor.
        /// </summary>
        private SistemaEstudioCriteria()
        {
        }
    }
}
