using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase para agregar informacion de los Tipos de Documento en una combobox.
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=TipoDocumentoLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class TipoDocumentoLookup : SyCatalogoLookupBase<TipoDocumentoLookup>
    {

        /// <summary>
        /// Método para obtener un NameValueList
        /// </summary>
        public static TipoDocumentoLookup GetNameValueList()
        {
            // TIPODOCGEN is the catalog code; it has to match an existing catalog for the list to
            // be filled.
            return DataPortal.Fetch<TipoDocumentoLookup>(new LookupCriteria<TipoDocumentoLookup>("TIPODOCGEN", false));
        }

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        private TipoDocumentoLookup()
        { /* Prevent direct creation */ }
    }
}
