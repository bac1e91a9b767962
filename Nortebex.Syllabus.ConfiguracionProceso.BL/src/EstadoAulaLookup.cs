/*
 * Catalog lookup of classroom states, fetched with catalog key "ESTAULA".
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=EstadoAulaLookup;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class EstadoAulaLookup: SyCatalogoLookupBase<EstadoAulaLookup>
    {
        #region Factory Methods

        public static EstadoAulaLookup GetEstadoLookup()
        {
            // The false flag is passed to LookupCriteria unchanged; the other catalog lookups here
            // pass the same value.
            return DataPortal.Fetch<EstadoAulaLookup>( 
                new LookupCriteria<EstadoAulaLookup>("ESTAULA",false)
                );
        }

        private EstadoAulaLookup() { }
        #endregion
    }
}
