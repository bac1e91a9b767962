/*
 * Read-only root list of the addresses of one entity, loaded by entity id in a single data portal
 * fetch. OrganizacionApoyoServicioInfo.Direcciones calls Get with its own Id the first time it is
 * read.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=OrganizacionApoyoDireccionList;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class OrganizacionApoyoDireccionList : SyReadOnlyRootListBase<OrganizacionApoyoDireccionList, OrganizacionApoyoDireccionInfo>, IAuthorized
    {
        #region Metodos
        public static OrganizacionApoyoDireccionList Get(int enteId)
        {

            return DataPortal.Fetch<OrganizacionApoyoDireccionList>(new SingleCriteria<OrganizacionApoyoDireccionList, int>(enteId));
        }
        #endregion

        #region Cronicas
        private OrganizacionApoyoDireccionList()
        { /* require use of factory method */ }

        #endregion    

    }
}
