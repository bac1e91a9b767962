using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Usuario editable del sistema, ligado al ente que lo representa.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=Usuario;Assembly=Nortebex.Syllabus.Framework.Core")]
    public class Usuario : SyEditableRootBase<Usuario>
    {
        #region Propiedades

        private static PropertyInfo<Guid> GuidProperty = RegisterProperty<Guid>(c => c.Guid);
        private static PropertyInfo<int> EnteIdProperty = RegisterProperty<int>(c => c.EnteId);

        /// <summary>
        /// GUID del usuario; lo asigna la base de datos al insertarlo.
        /// </summary>
        public Guid Guid
        {
            get { return GetProperty(GuidProperty); }
            internal set { SetProperty(GuidProperty, value); }
        }

        /// <summary>
        /// Identificador del ente (persona) del usuario.
        /// </summary>
        public int EnteId
        {
            get { return GetProperty(EnteIdProperty); }
            set { SetProperty(EnteIdProperty, value); }
        }

        #endregion

        private Usuario()
        {
        }
    }
}
