using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Permisos de un rol o de un usuario sobre las acciones de las funcionalidades.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=PermisoList;Assembly=Nortebex.Syllabus.Framework.Core")]
    public class PermisoList : SyReadOnlyRootListBase<PermisoList, PermisoInfo>
    {
        private PermisoList() { }

        /// <summary>
        /// Busca y obtiene los permisos del rol.
        /// </summary>
        /// <param name="rol">Rol del usuario</param>
        /// <returns>Objeto PermisoList.</returns>
        public static PermisoList GetPermisoList(UsuarioRolInfo rol)
        {
            return DataPortal.Fetch<PermisoList>(new RolPermisoCriteria { RolId = rol.RolId });
        }

        /// <summary>
        /// Busca y obtiene los permisos del usuario.
        /// </summary>
        /// <param name="usuario">Usuario</param>
        /// <returns>Objeto PermisoList.</returns>
        public static PermisoList GetPermisoList(UsuarioInfo usuario)
        {
            return DataPortal.Fetch<PermisoList>(new UsuarioPermisoCriteria { UsuarioId = usuario.Id });
        }
    }
}
