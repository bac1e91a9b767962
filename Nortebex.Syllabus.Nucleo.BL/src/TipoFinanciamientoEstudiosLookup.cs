using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Study-funding-type catalog items. Get is the only way to obtain the list.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=TipoFinanciamientoEstudiosLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class TipoFinanciamientoEstudiosLookup: SyCatalogoLookupBase<TipoFinanciamientoEstudiosLookup>
    {
        /// <summary>
        /// Obtiene el ítem de catálogo de tipo de financiamiento de estudios.
        /// </summary>
        /// <returns>Ítem de catálogo de tipo de financiamiento de estudios.</returns>
        public static TipoFinanciamientoEstudiosLookup Get()
        {
            return DataPortal.Fetch<TipoFinanciamientoEstudiosLookup>
                // Código del catálogo: 'TIPOFINESTUDIOS'.
                (new LookupCriteria<TipoFinanciamientoEstudiosLookup>("TIPOFINESTUDIOS"));
        }

        private TipoFinanciamientoEstudiosLookup() { }
    }
}
