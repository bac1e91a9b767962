/*
 * Loads the catalog of instruction levels through the data portal, using a fixed catalog code and
 * a true flag; the factory named in the attribute performs the fetch.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Cat&#225;logo de niveles de instrucci&#243;n
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=NivelInstruccionLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class NivelInstruccionLookup : SyCatalogoLookupBase<NivelInstruccionLookup>
    {
        public static NivelInstruccionLookup GetNameValueList()
        {
            return Csla.DataPortal.Fetch<NivelInstruccionLookup>(new LookupCriteria<NivelInstruccionLookup>("NIVINSTRUCCION", true));
        }
        /// <summary>
        /// Being private, the constructor leaves GetNameValueList as the entry point for outside
        /// callers.
        /// </summary>
        private NivelInstruccionLookup()
        {
        }
    }
}
