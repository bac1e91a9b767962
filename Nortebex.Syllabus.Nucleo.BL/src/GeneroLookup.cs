/*
 * Fetches the GENERO catalogue as a name/value list through the data portal, passing false as the
 * criteria flag.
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
    /// Genero List
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=GeneroLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class GeneroLookup : SyCatalogoLookupBase<GeneroLookup>
    {
        public static GeneroLookup GetGeneroLookup()
        {            
            // Returns a fresh list on each call; nothing is cached in a static field as DiasLookup
            // does.
            return DataPortal.Fetch<GeneroLookup>(new LookupCriteria<GeneroLookup>("GENERO",false));
        }            

        #region Constructores

        private GeneroLookup()
        {
        }

        #endregion
    }
}
