using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Server;
using Csla.Data;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// OrganizacionInternaInfo (read only object).<br/>
    /// This is a generated <see cref="OrganizacionInternaInfo"/> business object.
    /// This class is a child of <see cref="OrganizacionInternaList"/> collection.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=OrganizacionInternaInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class OrganizacionInternaInfo : SyReadOnlyChildBase<OrganizacionInternaInfo>
    {
        /// <summary>
        /// Plain auto-property rather than a registered CSLA property, so it is stored as an
        /// ordinary field and raises no change notification.
        /// </summary>
        public string Nombre
        {
            get;
            set;
        }

        /// <summary>
        /// Each item is built from the current row of the reader that the list passes in, so the
        /// reader must already be positioned on that row.
        /// </summary>
        internal static OrganizacionInternaInfo GetOrganizacionInternaInfo(SafeDataReader childData)
        {
            return DataPortal.FetchChild<OrganizacionInternaInfo>(childData);
        }

        /// <summary>
        /// The private constructor keeps creation inside the child fetch.
        /// </summary>
        private OrganizacionInternaInfo() { /* Require use of factory method */ }
    }
}
