/*
 * Catalog lookup of classroom types, fetched with catalog key "TIPOAULAS".
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=TipoAulaLookup;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class TipoAulaLookup : SyCatalogoLookupBase<TipoAulaLookup>
    {
        #region Factory Methods

        public static TipoAulaLookup GetNameValueList()
        {
            // Unlike its siblings, this factory is named GetNameValueList, but it builds the same
            // kind of LookupCriteria.
            return DataPortal.Fetch<TipoAulaLookup>(
                new LookupCriteria<TipoAulaLookup>("TIPOAULAS", false)
                );
        }
        private TipoAulaLookup() { }
        #endregion
    }
}
