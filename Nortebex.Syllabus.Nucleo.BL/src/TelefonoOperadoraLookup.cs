/*
 * Loads the catalog list for code "OPERADORAS" as a name/value lookup. The factory named in the
 * ObjectFactory attribute builds it, and the private constructor keeps callers on
 * GetNameValueList.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=TelefonoOperadoraLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class TelefonoOperadoraLookup : SyCatalogoLookupBase<TelefonoOperadoraLookup>
    {

        public static TelefonoOperadoraLookup GetNameValueList()
        {
            // Passes false as the second LookupCriteria argument, the same as ColegioLookup and
            // TipoDeudorLookup.
            return DataPortal.Fetch<TelefonoOperadoraLookup>(new LookupCriteria<TelefonoOperadoraLookup>("OPERADORAS", false));
        }
        #region Serializacion
        #region Constructores

        private TelefonoOperadoraLookup() { /* solo se creea la instancia por el metodo fabrica*/ }

        #endregion      

        #endregion
    }

}
