using System;
using Csla;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{

    /// <summary>
    /// Clase para agregar informacion de los Tipos de Sangre en una combobox.
    /// </summary>
    [Serializable()]
    [ObjectFactory("Object=TipoSangreLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class TipoSangreLookup : SyCatalogoLookupBase<TipoSangreLookup>
    {

        /// <summary>
        /// Método para obtener un NameValueList
        /// </summary>
        public static TipoSangreLookup GetNameValueList()
        {
            // The boolean flag is passed on to the lookup base; this catalog uses true, while
            // document and phone types use false.
            return DataPortal.Fetch<TipoSangreLookup>(new LookupCriteria<TipoSangreLookup>("TIPOSANGRE", true));
        }

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        private TipoSangreLookup()
        { /* Prevent direct creation */ }
    }
}
