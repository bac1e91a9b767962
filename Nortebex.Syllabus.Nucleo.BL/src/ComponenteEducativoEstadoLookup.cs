/*
 * Loads the name-value list of the catalog whose code is "ESTAPROBCOE" through the shared catalog
 * lookup base and the object factory named in the class attribute.
 */
using System;

using Csla;
using Csla.Data;
using Csla.Server;

using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [ObjectFactory("Object=ComponenteEducativoEstadoLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ComponenteEducativoEstadoLookup : SyCatalogoLookupBase<ComponenteEducativoEstadoLookup>
    {
        public static ComponenteEducativoEstadoLookup GetNameValueList()
        {
            return DataPortal.Fetch<ComponenteEducativoEstadoLookup>(new LookupCriteria<ComponenteEducativoEstadoLookup>("ESTAPROBCOE"));
        }

        /// <summary>
        /// Private, so callers get instances only through GetNameValueList.
        /// </summary>
        private ComponenteEducativoEstadoLookup() { }
    }
}
