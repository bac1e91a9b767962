using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Clase para agregar informacion de los Tipos de Telefono en una combobox.
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=TelefonoTipoLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class TelefonoTipoLookup : SyCatalogoLookupBase<TelefonoTipoLookup>
    {

        /// <summary>
        /// Método para obtener un NameValueList
        /// </summary>
        public static TelefonoTipoLookup GetNameValueList()
        {
            // TIPOTELEFO is the catalog code for phone types, passed with the flag set to false.
            return DataPortal.Fetch<TelefonoTipoLookup>(new LookupCriteria<TelefonoTipoLookup>("TIPOTELEFO", false));
        }

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        private TelefonoTipoLookup()
        { /* Prevent direct creation */ }
    }
}
