using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Es el cat&#225;logo que contiene los tipos de direcci&#243;n que puede tener un contacto 
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=DireccionTipoLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class DireccionTipoLookup : SyCatalogoLookupBase<DireccionTipoLookup>
    {
        /// <summary>
        /// Obtener una lista
        /// </summary>
        public static DireccionTipoLookup GetNameValueList()
        {
            // "TIPODIRECC" is the catalog code for address types; the false flag is passed
            // unchanged to the lookup criteria.
            return Csla.DataPortal.Fetch<DireccionTipoLookup>(new LookupCriteria<DireccionTipoLookup>("TIPODIRECC", false));
        }

        private DireccionTipoLookup()
        {
        }
    }
}
