/*
 * Loads the ESTADOCIV catalogue as a name/value list through the data portal. The private
 * constructor keeps callers from building an instance with new.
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
    /// Estado Civil List
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=EstadoCivilLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class EstadoCivilLookup : SyCatalogoLookupBase<EstadoCivilLookup>
    {        
        public static EstadoCivilLookup GetNameValueList()
        {            
            // No caching: each call fetches again, unlike DiasLookup.
            return DataPortal.Fetch<EstadoCivilLookup>(new LookupCriteria<EstadoCivilLookup>("ESTADOCIV",true));
        }              

        #region Constructores

        private EstadoCivilLookup()
        {
        }

        #endregion
    }
}
