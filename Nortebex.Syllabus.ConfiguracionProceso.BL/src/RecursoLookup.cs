/*
 * Catalog lookup of classroom resources, fetched with catalog key "AULARECUR".
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=RecursoLookup;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class RecursoLookup : SyCatalogoLookupBase<RecursoLookup>
    {
        #region Factory Methods

        public static RecursoLookup GetRecursoLookup()
        {
            // Same LookupCriteria form as the other catalog lookups, with the false flag.
            return DataPortal.Fetch<RecursoLookup>(
                new LookupCriteria<RecursoLookup>("AULARECUR", false)
                );
        }
        private RecursoLookup() { }
        #endregion
    }
}
