using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Lista editable hija de las asignaciones de roles de un usuario; se guarda con su padre.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=UsuarioRols;Assembly=Nortebex.Syllabus.Framework.Core")]
    public class UsuarioRols : SyEditableChildListBase<UsuarioRols, UsuarioRol>
    {
        private UsuarioRols() { }
    }
}
