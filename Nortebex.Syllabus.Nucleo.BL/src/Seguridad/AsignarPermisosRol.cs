/*
 * Editable root that wraps a Rol together with a record version. Its Save persists the Rol first
 * and then the wrapper, while New and Get go through the data portal and the object factory named
 * in the attribute.
 */
namespace Nortebex.Syllabus.Nucleo.BL.Seguridad
{
    using System;

    using Csla;
    using Framework.Csla.Base;
    using Framework.Validations;
    using Nortebex.Syllabus.Framework;

    [Serializable]
    [Csla.Server.ObjectFactory("Object=AsignarPermisosRol;Assembly=Nortebex.Syllabus.Nucleo.BL;Namespace=Nortebex.Syllabus.Nucleo.BL.Seguridad")]
    public class AsignarPermisosRol : SyEditableRootBase<AsignarPermisosRol>, IVersionable
    {
        private static PropertyInfo<Rol> RolProperty = RegisterProperty<Rol>(c => c.Rol);
        public Rol Rol
        {
            get { return GetProperty<Rol>(RolProperty); }
            set { SetProperty(RolProperty, value); }
        }


        private static PropertyInfo<int> VersionRegistroProperty = RegisterProperty<int>(c => c.VersionRegistro);
        public int VersionRegistro
        {
            get { return GetProperty(VersionRegistroProperty); }
            set { SetProperty(VersionRegistroProperty, value); }
        }

        public override AsignarPermisosRol Save()
        {
            // In CSLA, Save returns a fresh object, so that result replaces Rol before base.Save
            // runs; keeping the old reference would leave an outdated Rol inside the saved
            // wrapper.
            this.Rol = this.Rol.Save();
            return base.Save();
        }

        #region factory management

        private AsignarPermisosRol()
        {
        }

        public static AsignarPermisosRol New()
        {
            return DataPortal.Create<AsignarPermisosRol>();
        }

        public static AsignarPermisosRol Get(int id)
        {
            return DataPortal.Fetch<AsignarPermisosRol>(new SingleCriteria<AsignarPermisosRol, int>(id));
        }
        #endregion
    }


}
