/*
 * Read-only root list of OrganizacionApoyoCorreoInfo entries for one entity, fetched in a single
 * data portal call by entity id through Get. The private constructor forces use of that factory.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=OrganizacionApoyoCorreoList;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class OrganizacionApoyoCorreoList : SyReadOnlyRootListBase<OrganizacionApoyoCorreoList, OrganizacionApoyoCorreoInfo>, IAuthorized
    {
        #region Metodos
        public static OrganizacionApoyoCorreoList Get(int enteId)
        {

            return DataPortal.Fetch<OrganizacionApoyoCorreoList>(new SingleCriteria<OrganizacionApoyoCorreoList, int>(enteId));
        }
        #endregion

        #region Cronicas
        private OrganizacionApoyoCorreoList()
        { /* require use of factory method */ }

        #endregion    

    }
}
