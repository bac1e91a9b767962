/*
 * Fetches the TIPOETNIA catalogue as a name/value list through the data portal. It passes false as
 * the second criteria argument, where EstadoCivilLookup passes true.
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
    /// Etnia List
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=EtniaLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class EtniaLookup : SyCatalogoLookupBase<EtniaLookup>
    {
        public static EtniaLookup Get()
        {            
            // Every call performs a new fetch; callers wanting reuse must hold on to the result.
            return DataPortal.Fetch<EtniaLookup>(new LookupCriteria<EtniaLookup>("TIPOETNIA", false));
        }              

        #region Constructores

        private EtniaLookup()
        {
        }

        #endregion
    }
}
