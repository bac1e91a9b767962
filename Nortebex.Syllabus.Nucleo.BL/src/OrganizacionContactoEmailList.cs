/*
 * Read-only list of contact email entries, fetched through the data portal with one integer filter
 * and loaded by the object factory named in the class attribute.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// La clase OrganizacionContactoEmailList lista los Email de una Institución.
    /// </summary>
    [Serializable()]
    [Csla.Server.ObjectFactory("Object=OrganizacionContactoEmailList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class OrganizacionContactoEmailList : SyReadOnlyRootListBase<OrganizacionContactoEmailList, OrganizacionContactoEmailInfo>
    {
        #region regiondesc Factory Methods

        public static OrganizacionContactoEmailList GetOrganizacionContactoEmailList(int filter)
        {
            // The filter is wrapped in a SingleCriteria typed to this list and forwarded
            // unchecked, so zero or negative values reach the factory as given.
            return Csla.DataPortal.Fetch<OrganizacionContactoEmailList>(new Csla.SingleCriteria<OrganizacionContactoEmailList, int>(filter));
        }

        #endregion

        #region regiondesc Constructors

        private OrganizacionContactoEmailList() { ; }

        #endregion
    }
}
