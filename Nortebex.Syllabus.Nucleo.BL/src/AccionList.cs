using System;

using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Represents the read only list of AccionInfo items.
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=AccionList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class AccionList : SyReadOnlyRootListBase<AccionList, AccionInfo>
    {
        /// <summary>
        /// Static method that returns a list of read only Accion elements
        /// </summary>
        public static AccionList Get()
        {
            // The fetch takes no criteria; loading is done by the factory named in the attribute.
            return DataPortal.Fetch<AccionList>();
        }
        /// <summary>
        /// Constructor by default
        /// </summary>
        private AccionList()
        { /* Prevent direct creation */ }
    }
}
