/*
 * Holds a single identification value for finding one user. It keeps the value in a CSLA managed
 * property and also implements ICriteria, unlike the multi-field user search criterion.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Criterio de búsqueda de un usuario por su identificación.
    /// </summary>
    [Serializable]
    public class UsuarioIdentificacionCriteria : SyCriteriaBase<UsuarioIdentificacionCriteria>, ICriteria
    {
        private static readonly PropertyInfo<string> IdentificacionProperty = RegisterProperty<string>(p => p.Identificacion);
        public string Identificacion
        {
            get { return GetProperty(IdentificacionProperty); }
            set { SetProperty(IdentificacionProperty, value); }
        }
    }
}
