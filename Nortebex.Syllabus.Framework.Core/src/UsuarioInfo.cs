using System;
using System.Linq;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Datos de solo lectura del usuario: identificación, nombres y cuenta. Los roles y los permisos
    /// se cargan la primera vez que se leen.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=UsuarioInfo;Assembly=Nortebex.Syllabus.Framework.Core")]
    public class UsuarioInfo : SyReadOnlyChildBase<UsuarioInfo>
    {
        #region Propiedades

        public Guid Guid { get; internal set; }
        public string Identificacion { get; internal set; }
        public int TipoIdentificacionId { get; internal set; }
        public string PrimerNombre { get; internal set; }
        public string SegundoNombre { get; internal set; }
        public string PrimerApellido { get; internal set; }
        public string SegundoApellido { get; internal set; }
        public string Login { get; internal set; }
        public int CuentaId { get; internal set; }

        /// <summary>
        /// Nombres y apellidos separados por un espacio; las partes vacías se omiten.
        /// </summary>
        public string Nombre
        {
            get
            {
                return string.Join(" ", new[] { PrimerNombre, SegundoNombre, PrimerApellido, SegundoApellido }
                    .Where(parte => !string.IsNullOrEmpty(parte)));
            }
        }

        /// <summary>
        /// Roles del usuario, obtenidos por su Id en la primera lectura.
        /// </summary>
        private static readonly PropertyInfo<UsuarioRolList> RolesProperty = RegisterProperty<UsuarioRolList>(p => p.Roles);
        public UsuarioRolList Roles
        {
            get
            {
                if (!FieldManager.FieldExists(RolesProperty))
                    LoadProperty(RolesProperty, UsuarioRolList.GetUsuarioRolList(Id));

                return GetProperty(RolesProperty);
            }
        }

        /// <summary>
        /// Permisos asignados al usuario, obtenidos en la primera lectura.
        /// </summary>
        private static readonly PropertyInfo<PermisoList> PermisosProperty = RegisterProperty<PermisoList>(p => p.Permisos);
        public PermisoList Permisos
        {
            get
            {
                if (!FieldManager.FieldExists(PermisosProperty))
                    LoadProperty(PermisosProperty, PermisoList.GetPermisoList(this));

                return GetProperty(PermisosProperty);
            }
        }

        #endregion

        #region Factory Methods

        private UsuarioInfo()
        { }

        /// <summary>
        /// Busca al usuario por el login de su cuenta.
        /// </summary>
        /// <param name="login">Login de la cuenta</param>
        /// <returns>El usuario, o null si no existe.</returns>
        public static UsuarioInfo GetUsuario(string login)
        {
            return DataPortal.Fetch<UsuarioInfo>(new SingleCriteria<UsuarioInfo, string>(login));
        }

        #endregion
    }
}
