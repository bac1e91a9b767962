/*
 * Holds the user Id used as the criteria for looking up that user's permissions. The Id is kept as
 * a registered CSLA property, so every read and write goes through GetProperty and SetProperty.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Criterio de búsqueda de los permisos de un usuario.
    /// </summary>
    [Serializable]
    public class UsuarioPermisoCriteria : SyCriteriaBase<UsuarioPermisoCriteria>, ICriteria
    {
        private static readonly PropertyInfo<int> UsuarioIdProperty = RegisterProperty<int>(p => p.UsuarioId);
        public int UsuarioId
        {
            get { return GetProperty(UsuarioIdProperty); }
            set { SetProperty(UsuarioIdProperty, value); }
        }
    }
}
