/*
 * Read-only root list of FuncionalidadAccionInfo items with no fetch method of its own, built
 * through the factory its attribute names.
 */
using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Acciones de una funcionalidad.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=FuncionalidadAccionList;Assembly=Nortebex.Syllabus.Framework.Core")]
    public class FuncionalidadAccionList : SyReadOnlyRootListBase<FuncionalidadAccionList, FuncionalidadAccionInfo>
    {
        private FuncionalidadAccionList() { }
    }
}
