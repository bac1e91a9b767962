/*
 * Loads the catalog list for code "DISCAPAC" as a name/value lookup. The factory named in the
 * ObjectFactory attribute builds it, and the private constructor keeps callers on
 * GetDiscapacidadLookup.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=DiscapacidadLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class DiscapacidadLookup : SyCatalogoLookupBase<DiscapacidadLookup>
    {
        public static DiscapacidadLookup GetDiscapacidadLookup()
        {
            // Passes true as the second LookupCriteria argument, unlike ColegioLookup, which
            // passes false.
            return DataPortal.Fetch<DiscapacidadLookup>(
                new LookupCriteria<DiscapacidadLookup>("DISCAPAC", true));
        }

        #region Constructores
      
        private DiscapacidadLookup() { /* require use of factory methods */ }

        #endregion
    }

}
