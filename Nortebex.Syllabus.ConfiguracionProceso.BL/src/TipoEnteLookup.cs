/*
 * Catalog lookup loaded through the data portal with a LookupCriteria that names the catalog
 * TIPOENTE and passes false as its second argument. The private constructor leaves Get as the only
 * way to obtain an instance.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable()]
    [ObjectFactory("Object=TipoEnteLookup;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class TipoEnteLookup : SyCatalogoLookupBase<TipoEnteLookup>
    {
        #region Metodos
        public static TipoEnteLookup Get()
        {
            return DataPortal.Fetch<TipoEnteLookup>(new Nortebex.Syllabus.Framework.Csla.Base.LookupCriteria<TipoEnteLookup>("TIPOENTE", false));
        }
        #endregion

        #region Cronicas
        private TipoEnteLookup()
        { /* Require use of factory methods */ }
        #endregion

    }
}
