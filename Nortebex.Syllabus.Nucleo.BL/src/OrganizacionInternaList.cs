using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Server;
using Csla.Data;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// OrganizacionInternaList (read only list).<br/>
    /// This is a generated <see cref="OrganizacionInternaList"/> business object.
    /// This class is a root collection.
    /// </summary>
    /// <remarks>
    /// The items of the collection are <see cref="OrganizacionInternaInfo"/> objects.
    /// </remarks>
    [Serializable]
    [ObjectFactory("Object=OrganizacionInternaList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class OrganizacionInternaList : SyReadOnlyRootListBase<OrganizacionInternaList, OrganizacionInternaInfo>
    {
        #region Factory Methods

        /// <summary>
        /// Factory method. Loads a <see cref="OrganizacionInternaList"/> object.
        /// </summary>
        /// <returns>A reference to the requested <see cref="OrganizacionInternaList"/> object.</returns>
        public static OrganizacionInternaList GetOrganizacionInternaList()
        {
            // The whole list is loaded through the data portal fetch, taking no filter criteria,
            // and comes back read-only.
            return DataPortal.Fetch<OrganizacionInternaList>();
        }

        /// <summary>
        /// The private constructor keeps callers on GetOrganizacionInternaList, so every list is
        /// loaded through the fetch.
        /// </summary>
        private OrganizacionInternaList()
        { /* require use of factory method */ }

        #endregion
    }
}
