/*
 * Loads the educational-component-type catalogue as a name/value lookup. GetNameValueList is the
 * only way in: it builds a catalogue criteria and asks the CSLA data portal to fetch. Because of
 * the ObjectFactory attribute, the portal hands that fetch to the factory object named there
 * rather than to fetch methods on this class.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Nucleo.BL;
using ObjectFactory = Csla.Server.ObjectFactoryAttribute;

namespace Nortebex.Syllabus.ModuloComponenteEducativo.BL
{
    [Serializable()]
    #region ObjectFactory
    [ObjectFactory("Object=TipoComponenteLookup;Assembly=Nortebex.Syllabus.ModuloComponenteEducativo.BL")]
    #endregion
    public class TipoComponenteLookup : SyCatalogoLookupBase<TipoComponenteLookup>
    {
        #region Factory Methods

        /// <summary>
        /// Tipos de componente educativo: el catálogo TIPOCOMPEDU, sin el elemento "no definido".
        /// </summary>
        public static TipoComponenteLookup GetNameValueList()
        {
            LookupCriteria<TipoComponenteLookup> criteria = new LookupCriteria<TipoComponenteLookup>(CodigosCatalogos.CATALOGO_COMPONENTE_EDU, true);
            // Fetch is synchronous and returns the filled lookup. An exception raised while
            // fetching reaches the caller wrapped by the data portal.
            return DataPortal.Fetch<TipoComponenteLookup>(criteria);
        }

        /// <summary>
        /// Private, so callers cannot build an empty lookup with new. The data portal can still
        /// create the instance, since it uses reflection.
        /// </summary>
        private TipoComponenteLookup() { /* require use of factory method */ }

        #endregion
    }
}
