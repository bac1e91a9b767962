/*
 * Lookup of buildings fetched through the data portal, either with no argument or filtered by
 * EdificioCentroCriteria.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=EdificioLookup;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class EdificioLookup: SyLookupBase<EdificioLookup>
    {
        #region Factory methods

        public static EdificioLookup GetEdificioLookup()
        {
            return DataPortal.Fetch<EdificioLookup>();
        }

        public static EdificioLookup GetEdificioLookup(EdificioCentroCriteria criteria)
        {
            // The criteria object is forwarded as-is, without validation or a null check.
            return DataPortal.Fetch<EdificioLookup>(criteria);
        }

        private EdificioLookup()
        {
        }
        #endregion 
    }
}
