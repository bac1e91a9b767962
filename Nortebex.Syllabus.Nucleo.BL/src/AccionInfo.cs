/*
 * Read-only action item with a Guid, name and code; the data portal hands its loading to the
 * factory named in the ObjectFactory attribute, and the private constructor blocks direct
 * creation.
 */
using System;

using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Represents the AccionInfo item of the AccionList collection.
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=AccionInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class AccionInfo : SyReadOnlyChildBase<AccionInfo>
    {
        #region Propiedades
        public Guid Guid { get; internal set; }
        public string Nombre { get; internal set; }
        public string Codigo { get; internal set; }

        /// <summary>
        /// The two Get overloads differ only in the criteria value type, Guid or int, and that type
        /// is how the factory tells which key to look up by.
        /// </summary>
        public static AccionInfo Get(Guid guid)
        {
            return DataPortal.Fetch<AccionInfo>(new SingleCriteria<AccionInfo, Guid>(guid));
        }

        public static AccionInfo Get(int id)
        {
            return DataPortal.Fetch<AccionInfo>(new SingleCriteria<AccionInfo, int>(id));
        }
        #endregion Propiedades

        #region Constructor
        /// <summary>
        /// Constructor by default
        /// </summary>
        private AccionInfo()
        { /* Prevent direct creation */ }
        #endregion Constructor
    }
}
