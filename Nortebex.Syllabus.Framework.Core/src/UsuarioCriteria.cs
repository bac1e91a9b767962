/*
 * Holds the filters for a user search: two given names, two surnames and an identification, each a
 * string. Every value sits in a CSLA managed property, so the whole set is serialized with the
 * object when it is passed to the data portal, and a filter that is never set keeps the property's
 * default value.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Criterio de búsqueda de usuarios por nombres, apellidos e identificación.
    /// </summary>
    [Serializable]
    public class UsuarioCriteria : SyCriteriaBase<UsuarioCriteria>
    {
        #region Propiedades

        /// <summary>
        /// Each PropertyInfo is registered once per type in a static field. RegisterProperty takes
        /// the name from the lambda, so renaming a public property also renames the managed field
        /// that stores it.
        /// </summary>
        private static readonly PropertyInfo<string> PrimerNombreProperty = RegisterProperty<string>(p => p.PrimerNombre);
        private static readonly PropertyInfo<string> SegundoNombreProperty = RegisterProperty<string>(p => p.SegundoNombre);
        private static readonly PropertyInfo<string> PrimerApellidoProperty = RegisterProperty<string>(p => p.PrimerApellido);
        private static readonly PropertyInfo<string> SegundoApellidoProperty = RegisterProperty<string>(p => p.SegundoApellido);
        private static readonly PropertyInfo<string> IdentificacionProperty = RegisterProperty<string>(p => p.Identificacion);

        public string PrimerNombre
        {
            get { return GetProperty(PrimerNombreProperty); }
            set { SetProperty(PrimerNombreProperty, value); }
        }

        public string SegundoNombre
        {
            get { return GetProperty(SegundoNombreProperty); }
            set { SetProperty(SegundoNombreProperty, value); }
        }

        public string PrimerApellido
        {
            get { return GetProperty(PrimerApellidoProperty); }
            set { SetProperty(PrimerApellidoProperty, value); }
        }

        public string SegundoApellido
        {
            get { return GetProperty(SegundoApellidoProperty); }
            set { SetProperty(SegundoApellidoProperty, value); }
        }

        public string Identificacion
        {
            get { return GetProperty(IdentificacionProperty); }
            set { SetProperty(IdentificacionProperty, value); }
        }

        #endregion
    }
}
