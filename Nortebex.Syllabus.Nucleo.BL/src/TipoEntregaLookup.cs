/*
 * Catalog lookup that Get fetches with a fixed catalog code through the data portal and the object
 * factory named in the attribute. The private constructor leaves Get as the way in.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable()]
    [Csla.Server.ObjectFactory("Object=TipoEntregaLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class TipoEntregaLookup : SyCatalogoLookupBase<TipoEntregaLookup>
    {
        public static TipoEntregaLookup Get()
        {
            return DataPortal.Fetch<TipoEntregaLookup>(new LookupCriteria<TipoEntregaLookup>("TIPOENTREGA", false));
        }

        private TipoEntregaLookup() { }

    }
}
