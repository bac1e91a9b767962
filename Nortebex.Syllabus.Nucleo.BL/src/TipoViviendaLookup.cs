using System;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase que implementa la configuracion del catalogo TIPOVIVIENDA
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=TipoViviendaLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class TipoViviendaLookup : SyCatalogoLookupBase<TipoViviendaLookup>
    {
        /// <summary>
        /// Obtiene una lista de items del catálogo TIPOVIVIENDA.
        /// </summary>
        /// <returns></returns>
        public static TipoViviendaLookup GetTipoViviendaLookup()
        {

            // Fetches the TIPOVIVIENDA catalog with the flag set to true.
            return DataPortal.Fetch<TipoViviendaLookup>(new LookupCriteria<TipoViviendaLookup>("TIPOVIVIENDA", true));
        }

        private TipoViviendaLookup()
        {
        }
    }
    
}
