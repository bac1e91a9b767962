/*
 * Loads the catalog list for code "TIPODEUDOR" as a name/value lookup. The factory named in the
 * ObjectFactory attribute builds it, and the private constructor keeps callers on
 * GetTipoDeudorLookup.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=TipoDeudorLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class TipoDeudorLookup : SyCatalogoLookupBase<TipoDeudorLookup>
    {
        public static TipoDeudorLookup GetTipoDeudorLookup()
        {
            // Passes false as the second LookupCriteria argument.
            return DataPortal.Fetch<TipoDeudorLookup>(new LookupCriteria<TipoDeudorLookup>("TIPODEUDOR", false));
        }
        #region Serializacion
        #region Constructores

        private TipoDeudorLookup() { /* solo se creea la instancia por el metodo fabrica*/ }


        #endregion      

        #endregion
    }

}
