/*
 * Fetches a read-only list of organization type and classification entries for one int key through
 * the CSLA data portal.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

/// <summary>
/// Esta clase define el comportamiento para el listado de clasificaciones de organizaciones.
/// </summary>
namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=OrganizacionTipoClasificacionList;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class OrganizacionTipoClasificacionList : SyReadOnlyRootListBase<OrganizacionTipoClasificacionList, OrganizacionTipoClasificacionInfo>
    {
        #region Asynchronous factory methods
        public static OrganizacionTipoClasificacionList GetOrganizacionTipoClasificacionList(int criteria)
        {
            // The int is wrapped in SingleCriteria because the portal hands one criteria object to
            // the fetch step, which reads the key back from Value.
            return DataPortal.Fetch<OrganizacionTipoClasificacionList>(new SingleCriteria<OrganizacionTipoClasificacionList, int>(criteria));
        }

        private OrganizacionTipoClasificacionList()
        { /* Use factory methods instead */ }
        #endregion
    }
}
