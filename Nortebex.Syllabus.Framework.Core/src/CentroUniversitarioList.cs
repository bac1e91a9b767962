/*
 * Read-only root list of CentroUniversitarioInfo items, built through the object factory named in
 * its attribute.
 */
using System;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Framework.Core
{
    /// <summary>
    /// Centros universitarios.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=CentroUniversitarioList;Assembly=Nortebex.Syllabus.Framework.Core")]
    public class CentroUniversitarioList : SyReadOnlyRootListBase<CentroUniversitarioList, CentroUniversitarioInfo>
    {
        /// <summary>
        /// Private, so instances come only through the data portal.
        /// </summary>
        private CentroUniversitarioList() { }
    }
}
