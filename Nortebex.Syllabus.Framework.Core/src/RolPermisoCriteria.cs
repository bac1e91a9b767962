using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Criterio de búsqueda de los permisos de un rol.
    /// </summary>
    [Serializable]
    public class RolPermisoCriteria : SyCriteriaBase<RolPermisoCriteria>, ICriteria
    {
        private static readonly PropertyInfo<int> RolIdProperty = RegisterProperty<int>(p => p.RolId);
        public int RolId
        {
            get { return GetProperty(RolIdProperty); }
            set { SetProperty(RolIdProperty, value); }
        }
    }
}
