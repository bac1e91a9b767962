using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using Csla.Data;
using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=InfSEItems;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class InfSEItems : SyEditableChildListBase<InfSEItems, InfSEItem>
    {
        #region Factory Methods
                
        /// <summary>
        /// Se debe invocar solo desde la raiz
        /// </summary>
        internal static InfSEItems NewInfSEItems()
        {
            // Called only from the root. It returns an empty list for a new parent.
            return DataPortal.Create<InfSEItems>();
        }

        /// <summary>
        /// Se debe invocar solo desde la raiz
        /// </summary>
        internal static InfSEItems GetInfSEItems(InfSocioEconomica padre)
        {
            // The criteria is the parent's EnteId, so padre must not be null.
            return DataPortal.Fetch<InfSEItems>(new SingleCriteria<InfSEItems, int>(padre.EnteId));
        }

        #endregion

        #region ctr

        private InfSEItems() { /* require use of factory methods */ }

        #endregion
    }
}
