/*
 * Loads the catalog list for code "PARTIPDATO" as a name/value lookup. The factory named in the
 * ObjectFactory attribute builds it, and the private constructor keeps callers on
 * GetParametroTipoDatoList.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=ParametroTipoDatoLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ParametroTipoDatoLookup : SyCatalogoLookupBase<ParametroTipoDatoLookup>
    {
        public static ParametroTipoDatoLookup GetParametroTipoDatoList()
        {
            // Passes true as the second LookupCriteria argument, like DiscapacidadLookup.
            return DataPortal.Fetch<ParametroTipoDatoLookup>(
                new LookupCriteria<ParametroTipoDatoLookup>("PARTIPDATO", true));
        }

        #region Constructores
      
        private ParametroTipoDatoLookup() { /* require use of factory methods */ }

        #endregion
    }

}
