using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Represents the read only list of CanalInfo items.
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=CanalList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class CanalList : SyReadOnlyRootListBase<CanalList, CanalInfo>
    {
        /// <summary>
        /// Static method that returns a list of read only Canal elements
        /// </summary>
        public static CanalList Get()
        {
            return DataPortal.Fetch<CanalList>();
        }

        /// <summary>
        /// Constructor by default
        /// </summary>
        private CanalList()
        { /* Prevent direct creation */ }
    }
}
