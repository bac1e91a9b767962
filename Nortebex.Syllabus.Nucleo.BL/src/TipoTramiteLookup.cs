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
    /// Tipo de trámite List
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=TipoTramiteLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class TipoTramiteLookup : SyCatalogoLookupBase<TipoTramiteLookup>
    {
        /// <summary>
        /// Devuelve un listado de tipo de trámite del catálogo GE_CATALOGO con código 'TIPOTRAMITE'
        /// </summary>
        /// <returns>Listado de tipo de trámite</returns>
        /// <remarks>Creación 27/12/2011</remarks>
        public static TipoTramiteLookup Get()
        {            
            // Loads the TIPOTRAMITE catalog with the second LookupCriteria flag set to false.
            return DataPortal.Fetch<TipoTramiteLookup>(new LookupCriteria<TipoTramiteLookup>("TIPOTRAMITE", false));
        }

        #region Constructores

        private TipoTramiteLookup()
        {
        }

        #endregion
    }
}
