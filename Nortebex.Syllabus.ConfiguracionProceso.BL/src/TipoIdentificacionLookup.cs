/*
 * Catalog lookup loaded through the data portal with a LookupCriteria that names the catalog
 * IDENTPRINC and passes false as its second argument. The private constructor makes the static Get
 * the only way to obtain an instance.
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
    [ObjectFactory("Object=TipoIdentificacionLookup;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class TipoIdentificacionLookup : SyCatalogoLookupBase<TipoIdentificacionLookup>
    {
        #region Metodos
        public static TipoIdentificacionLookup Get()
        {
            return DataPortal.Fetch<TipoIdentificacionLookup>(new Nortebex.Syllabus.Framework.Csla.Base.LookupCriteria<TipoIdentificacionLookup>("IDENTPRINC", false));
        }
        #endregion

        #region Cronicas
        private TipoIdentificacionLookup()
        { /* Require use of factory methods */ }
        #endregion

    }
}
