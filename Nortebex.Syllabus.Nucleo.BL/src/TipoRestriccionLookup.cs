using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// TipoRestriccionLookup (name value list read only).<br/>
    /// Catalogo de tipos de restriccion.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("Object=TipoRestriccionLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class TipoRestriccionLookup : SyCatalogoLookupBase<TipoRestriccionLookup>
    {
        /// <summary>
        /// Factory method. Devuelve la lista de tipo restriccion.<br/>
        /// </summary>
        /// <returns>La lista de tipos de restriccion.</returns>
        public static TipoRestriccionLookup GetNameValueList()
        {
            // The catalog code selects which catalog the lookup loads; the false flag is passed on
            // to LookupCriteria.
            return DataPortal.Fetch<TipoRestriccionLookup>(new LookupCriteria<TipoRestriccionLookup>("CATMOTIMP", false));
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks>Require use of factory methods</remarks>
        private TipoRestriccionLookup() { /* require use of factory method */ }
    }
}
