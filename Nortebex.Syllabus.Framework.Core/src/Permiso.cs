/*
 * Editable root business object for one role's permission on one action of a functionality. RolId,
 * FuncionalidadId and FuncionalidadAccionId tie it to those records, and Autorizado holds whether
 * the action is granted. All seven properties go through CSLA's GetProperty and SetProperty. Only
 * Guid has an internal setter. With a private constructor and no factory methods, instances come
 * from the data portal and the factory named in the attribute.
 */
using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Permiso editable de un rol sobre una acción de una funcionalidad.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=Permiso;Assembly=Nortebex.Syllabus.Framework.Core")]
    public class Permiso : SyEditableRootBase<Permiso>
    {
        #region Propiedades

        private static PropertyInfo<Guid> GuidProperty = RegisterProperty<Guid>(c => c.Guid);
        private static PropertyInfo<int> RolIdProperty = RegisterProperty<int>(c => c.RolId);
        private static PropertyInfo<int> FuncionalidadIdProperty = RegisterProperty<int>(c => c.FuncionalidadId);
        private static PropertyInfo<int> FuncionalidadAccionIdProperty = RegisterProperty<int>(c => c.FuncionalidadAccionId);
        private static PropertyInfo<string> NombreProperty = RegisterProperty<string>(c => c.Nombre);
        private static PropertyInfo<bool> AutorizadoProperty = RegisterProperty<bool>(c => c.Autorizado);
        private static PropertyInfo<DateTime> FechaCreacionProperty = RegisterProperty<DateTime>(c => c.FechaCreacion);

        public Guid Guid
        {
            get { return GetProperty(GuidProperty); }
            // The internal setter lets only code inside this assembly assign Guid, while callers
            // elsewhere can only read it.
            internal set { SetProperty(GuidProperty, value); }
        }

        public int RolId
        {
            get { return GetProperty(RolIdProperty); }
            set { SetProperty(RolIdProperty, value); }
        }

        public int FuncionalidadId
        {
            get { return GetProperty(FuncionalidadIdProperty); }
            set { SetProperty(FuncionalidadIdProperty, value); }
        }

        /// <summary>
        /// Identificador de la acción de la funcionalidad a la que se da el permiso.
        /// </summary>
        public int FuncionalidadAccionId
        {
            get { return GetProperty(FuncionalidadAccionIdProperty); }
            // Set independently of FuncionalidadId, and nothing in this class checks that the
            // action belongs to that functionality.
            set { SetProperty(FuncionalidadAccionIdProperty, value); }
        }

        public string Nombre
        {
            get { return GetProperty(NombreProperty); }
            set { SetProperty(NombreProperty, value); }
        }

        public bool Autorizado
        {
            get { return GetProperty(AutorizadoProperty); }
            // A bool PropertyInfo defaults to false, so a permission reads as not authorized
            // unless the create step or a caller sets it.
            set { SetProperty(AutorizadoProperty, value); }
        }

        public DateTime FechaCreacion
        {
            get { return GetProperty(FechaCreacionProperty); }
            // A plain DateTime, so an unset value reads as DateTime.MinValue rather than null.
            set { SetProperty(FechaCreacionProperty, value); }
        }

        #endregion

        /// <summary>
        /// Private, so instances come only through the data portal.
        /// </summary>
        private Permiso()
        {
        }
    }
}
