/*
 * Read-only child record for a user's role assignment, built from a data reader through the CSLA
 * data portal. Its permission list is not read at fetch time: the first access to PermisosRol
 * loads it for this role and keeps it in the field manager.
 */
namespace Nortebex.Syllabus.Framework.Core
{
    using System;
    using global::Csla;
    using Nortebex.Syllabus.Framework.Csla.Base;

    [Serializable]
    public class UsuarioRolInfo : SyReadOnlyChildBase<UsuarioRolInfo>
    {
        public Guid Guid { get; internal set; }
        public string Codigo { get; internal set; }
        public int RolId { get; internal set; }
        public Guid GuidRol { get; internal set; }
        public string Nombre { get; internal set; }
        public bool Activo { get; internal set; }
        public string Descripcion { get; internal set; }
        public Guid GuidSistema { get; internal set; }
            
        private static readonly PropertyInfo<PermisoList> PermisosProperty = RegisterProperty<PermisoList>(p => p.PermisosRol);
        public PermisoList PermisosRol
        {
            get
            {
                // Once LoadProperty has stored the list, the field exists, so later reads return
                // the stored list without calling GetPermisoList again.
                if (!FieldManager.FieldExists(PermisosProperty))
                    LoadProperty(PermisosProperty, PermisoList.GetPermisoList(this));

                return GetProperty(PermisosProperty);
            }
        }

        /// <summary>
        /// Private so that instances come only from GetUsuarioRolInfo.
        /// </summary>
        private UsuarioRolInfo()
        { }


        internal static UsuarioRolInfo GetUsuarioRolInfo(global::Csla.Data.SafeDataReader childData)
        {
            return DataPortal.FetchChild<UsuarioRolInfo>(childData);
        }
    }
}
