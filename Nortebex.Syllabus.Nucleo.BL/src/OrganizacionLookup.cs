/*
 * Lookup of organizations with three ways to fetch it: no filter, a type, or a type plus a
 * classification. Each overload sends a different criteria shape, and the object factory named in
 * the attribute tells the fetches apart by that shape.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable()]
    [Csla.Server.ObjectFactory("Object=OrganizacionLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class OrganizacionLookup : SyLookupBase<OrganizacionLookup>
    {                    

        #region regiondesc Business Methods

        public static OrganizacionLookup GetOrganizacionLookup()
        {
            // No criteria, so the factory's unfiltered fetch decides the contents.
            return DataPortal.Fetch<OrganizacionLookup>();
        }

        public static OrganizacionLookup GetOrganizacionLookup(string Tipo)
        {            
            // A null Tipo is wrapped and passed on as is; nothing here checks it.
            return DataPortal.Fetch<OrganizacionLookup>(new SingleCriteria<OrganizacionLookup, string>(Tipo));
        }

        public static OrganizacionLookup GetOrganizacionLookup(string tipo, string clasificacion)
        {
            // Built through its own factory method, not new, then filled before being sent.
            OrganizacionCriteria criteria = OrganizacionCriteria.NewOrganizacionCriteria();
            criteria.Tipo = tipo;
            criteria.Clasificacion = clasificacion;

            return DataPortal.Fetch<OrganizacionLookup>(criteria);
        }
        #endregion

        #region regiondesc Constructors

        private OrganizacionLookup() { ; }

        #endregion
    }
}
