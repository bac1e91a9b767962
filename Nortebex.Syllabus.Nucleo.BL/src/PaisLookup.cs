using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{

    /// <summary>
    /// Clase para agregar informacion de los Paises en una combobox.
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=PaisLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class PaisLookup : SyCatalogoLookupBase<PaisLookup>
    {

        /// <summary>
        /// Método para obtener un NameValueList
        /// </summary>
        public static PaisLookup GetNameValueList()
        {
            // PAISES is the catalog code, and the boolean passed to the base class is true.
            return DataPortal.Fetch<PaisLookup>(new LookupCriteria<PaisLookup>("PAISES", true));
        }

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        private PaisLookup()
        { /* Prevent direct creation */ }
    }
}
