/*
 * Holds a support organisation's direct phones as an editable CSLA child list. The list is either
 * created empty through CreateChild or fetched with the parent Id wrapped in a SingleCriteria. It
 * adds no Id numbering, so items go in through the base Add unchanged.
 */
using System;
using System.Transactions;

using Csla;
using Csla.Data;
using Csla.Server;
using Csla.Validation;

using Nortebex.Syllabus.Nucleo.BL;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=OrganizacionApoyoTelefonos;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class OrganizacionApoyoTelefonos : SyEditableChildListBase<OrganizacionApoyoTelefonos, OrganizacionApoyoTelefono>
    {
        #region Fabrica
        public static OrganizacionApoyoTelefonos New() 
        {
            return DataPortal.CreateChild<OrganizacionApoyoTelefonos>();
        }

        public static OrganizacionApoyoTelefonos Get(int padreId)
        {
            return DataPortal.Fetch<OrganizacionApoyoTelefonos>(new SingleCriteria<OrganizacionApoyoTelefonos, int>(padreId));
        }
        #endregion

        #region Constructores
        private OrganizacionApoyoTelefonos() { /* require use of factory method */ }
        #endregion
    }
}
