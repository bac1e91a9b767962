/*
 * Keeps the phones of one address as an editable CSLA child list. The list is either created empty
 * or loaded through the data portal by the parent address Id. Its Add gives each new, unnumbered
 * phone a negative temporary Id below every other new item's Id. That keeps unsaved phones
 * distinct from stored ones and from each other.
 */
using System;
using System.Linq;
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
    [ObjectFactory("Object=OrganizacionApoyoDireccionTelefonos;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class OrganizacionApoyoDireccionTelefonos : SyEditableChildListBase<OrganizacionApoyoDireccionTelefonos, OrganizacionApoyoDireccionTelefono>
    {
        #region Fabrica

        public void Add(OrganizacionApoyoDireccionTelefono item)
        {
            // Example: if new items -1 and -3 are present, the next one gets -4, and with no new
            // items it gets -1. Stored items and items with a nonzero Id are left unchanged. This
            // Add hides the base one, so adding through a base-typed reference skips the
            // numbering.
            if (item.IsNew && item.Id == 0)
            {
                var minId = -1;
                if (Items.Where(whr => whr.IsNew).Count() > 0)
                {
                    minId = Items.Where(whr => whr.IsNew).Min(whr => whr.Id) - 1;
                }
                item.setNewId(minId);
            }
            base.Add(item);
        }

        internal static OrganizacionApoyoDireccionTelefonos New()
        {
            return DataPortal.CreateChild<OrganizacionApoyoDireccionTelefonos>();
        }

        internal static OrganizacionApoyoDireccionTelefonos Get(int padreId)
        {
            return DataPortal.Fetch<OrganizacionApoyoDireccionTelefonos>(new SingleCriteria<OrganizacionApoyoDireccionTelefonos, int>(padreId));
        }
        #endregion

        #region Constructores
        private OrganizacionApoyoDireccionTelefonos() { /* require use of factory method */ }
        #endregion
    }
}
