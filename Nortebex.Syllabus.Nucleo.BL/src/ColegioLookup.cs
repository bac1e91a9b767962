/*
 * Loads the catalog list for code "COLEGIO" as a name/value lookup. The ObjectFactory attribute
 * makes the CSLA data portal build it through the factory named in that string, not through
 * DataPortal_ methods on this class.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=ColegioLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ColegioLookup : SyCatalogoLookupBase<ColegioLookup>
    {
        public static ColegioLookup GetNameValueList()
        {
            // Passes false as the second LookupCriteria argument, the same as
            // TelefonoOperadoraLookup, while DiscapacidadLookup passes true.
            return DataPortal.Fetch<ColegioLookup>(new LookupCriteria<ColegioLookup>("COLEGIO", false));
        }
        #region Serializacion
        #region Constructores

        /// <summary>
        /// Private, so callers go through GetNameValueList.
        /// </summary>
        private ColegioLookup() { /* solo se creea la instancia por el metodo fabrica*/ }


        #endregion      

        #endregion
    }

}
