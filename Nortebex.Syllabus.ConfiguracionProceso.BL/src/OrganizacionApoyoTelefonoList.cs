/*
 * Read-only root list of the phones of one entity, fetched by entity id in one data portal call.
 * OrganizacionApoyoServicioInfo.Telefonos calls Get with its Id on first read.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=OrganizacionApoyoTelefonoList;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class OrganizacionApoyoTelefonoList : SyReadOnlyRootListBase<OrganizacionApoyoTelefonoList, OrganizacionApoyoTelefonoInfo>, IAuthorized
    {
        #region Metodos
        public static OrganizacionApoyoTelefonoList Get(int enteId)
        {

            return DataPortal.Fetch<OrganizacionApoyoTelefonoList>(new SingleCriteria<OrganizacionApoyoTelefonoList, int>(enteId));
        }
        #endregion

        #region Cronicas
        private OrganizacionApoyoTelefonoList()
        { /* require use of factory method */ }

        #endregion    

    }
}
