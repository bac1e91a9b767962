using System;

using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Dal;

using System.Data.Common;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Living-arrangement catalog loaded from code VIVECON. Unlike the other catalog lookups here,
    /// it passes an extra true flag to LookupCriteria.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=ViveConLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class ViveConLookup : SyCatalogoLookupBase<ViveConLookup>
    {
        /// <summary>
        /// Consulta una lista de items de catálogo
        /// </summary>
        /// <returns>Listado de items del catálogo de la base de datos</returns>
        public static ViveConLookup GetNameValueList()
        {
            // Catálogo: VIVECON.
            return DataPortal.Fetch<ViveConLookup>(new LookupCriteria<ViveConLookup>("VIVECON", true));
        }

        private ViveConLookup() { }
    }
}
