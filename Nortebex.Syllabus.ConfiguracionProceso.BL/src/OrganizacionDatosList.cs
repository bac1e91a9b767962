/*
 * A read-only root list of organisation data rows, each an OrganizacionDatosInfo with a legal
 * name, trade name and description. Both factories go through DataPortal.Fetch, one with no
 * criteria and the other with a single int criterion.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Recursos.BL;


namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=OrganizacionDatosList;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class OrganizacionDatosList : SyReadOnlyRootListBase<OrganizacionDatosList, OrganizacionDatosInfo>
    {
        #region Fábrica

        public static OrganizacionDatosList GetOrganizacionDatosList()
        {
            return DataPortal.Fetch<OrganizacionDatosList>();
        }

        /// <summary>
        /// Wraps the int in a SingleCriteria, whose type is what lets the portal tell this fetch
        /// apart from the one without criteria.
        /// </summary>
        public static OrganizacionDatosList GetOrganizacionDatosList(int criteria)
        {
            return DataPortal.Fetch<OrganizacionDatosList>(new SingleCriteria<OrganizacionDatosList, int>(criteria));
        }

        #endregion

        #region Constructores
        private OrganizacionDatosList()
        { /* require use of factory methods */ }
        #endregion
    }
}
