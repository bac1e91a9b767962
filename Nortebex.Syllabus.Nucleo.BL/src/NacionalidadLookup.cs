/*
 * Loads the NACIONALID catalogue through the data portal as a name/value list. GetNameValueList is
 * the only member besides the private constructor.
 */
using System;
using Csla;
using Csla.Server;
using System.Collections.Generic;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Core;
using Csla.Serialization;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Nacionalidad List
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=NacionalidadLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class NacionalidadLookup : SyCatalogoLookupBase<NacionalidadLookup>
    {               
        public static NacionalidadLookup GetNameValueList()
        {            
            // A new fetch runs on every call, and the criteria flag is false, the same as in
            // GeneroLookup and EtniaLookup.
            return DataPortal.Fetch<NacionalidadLookup>(new LookupCriteria<NacionalidadLookup>("NACIONALID", false));
        }              

        #region Constructores

        private NacionalidadLookup()
        {
        }

        #endregion
    }
}
