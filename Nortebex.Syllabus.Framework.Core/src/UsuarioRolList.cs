using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Roles asignados a un usuario.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=UsuarioRolList;Assembly=Nortebex.Syllabus.Framework.Core")]
    public class UsuarioRolList : SyReadOnlyRootListBase<UsuarioRolList, UsuarioRolInfo>
    {
        private UsuarioRolList() { }

        /// <summary>
        /// Busca y obtiene los roles del usuario.
        /// </summary>
        /// <param name="usuarioId">Identificador del usuario</param>
        /// <returns>Objeto UsuarioRolList.</returns>
        public static UsuarioRolList GetUsuarioRolList(int usuarioId)
        {
            return DataPortal.Fetch<UsuarioRolList>(new SingleCriteria<UsuarioRolList, int>(usuarioId));
        }
    }
}
