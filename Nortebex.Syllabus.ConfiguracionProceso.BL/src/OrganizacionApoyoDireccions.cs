/*
 * Keeps the addresses of one support organisation as an editable CSLA child list. The list is
 * either created empty through CreateChild or loaded through Fetch with a single int criterion.
 * Add gives each new address a negative temporary Id before it enters the list.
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
using Nortebex.Syllabus.Framework.Validations;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=OrganizacionApoyoDireccions;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class OrganizacionApoyoDireccions : SyEditableChildListBase<OrganizacionApoyoDireccions, OrganizacionApoyoDireccion>
    {
        #region Fabrica
        public void Add(OrganizacionApoyoDireccion item)
        {
            // Only new items with Id 0 are renumbered. The next Id is one below the smallest Id
            // among new items, or -1 if there are none, so with -1 and -2 present the item gets
            // -3. This method hides the base Add rather than overriding it, so adding through the
            // base type skips the numbering.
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

        public static OrganizacionApoyoDireccions New()
        {
            return DataPortal.CreateChild<OrganizacionApoyoDireccions>();
        }

        public static OrganizacionApoyoDireccions Get(int criteria)
        {
            return DataPortal.Fetch<OrganizacionApoyoDireccions>(new SingleCriteria<OrganizacionApoyoDireccions, int>(criteria));
        }
        #endregion

        #region Constructores
        private OrganizacionApoyoDireccions() { /* require use of factory method */ }
        #endregion

        #region Métodos y funciones de la Clase
        #endregion
    }
}
