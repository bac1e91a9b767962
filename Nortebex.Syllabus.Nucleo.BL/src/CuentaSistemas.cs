/*
 * An editable child list of CuentaSistema items. NewCuentaSistemas creates an empty child list,
 * and GetCuentaSistemas loads the items for a parent id through the factory named in the
 * attribute. Both are internal, so only this assembly builds the list.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Csla;
using Csla.Data;
using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=CuentaSistemas;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class CuentaSistemas : SyEditableChildListBase<CuentaSistemas, CuentaSistema>
    {
        internal static CuentaSistemas NewCuentaSistemas()
        {
            return DataPortal.CreateChild<CuentaSistemas>();
        }

        /// <summary>
        /// The parent id travels to the factory wrapped in a SingleCriteria.
        /// </summary>
        internal static CuentaSistemas GetCuentaSistemas(int padreId)
        {
            return DataPortal.Fetch<CuentaSistemas>(new SingleCriteria<CuentaSistemas, int>(padreId));
        }

        #region ctr
        private CuentaSistemas() { /* require use of factory methods */ }
        #endregion
    }
}
