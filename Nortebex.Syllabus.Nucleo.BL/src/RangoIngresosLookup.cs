using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable()]
    [Csla.Server.ObjectFactory("Object=RangoIngresosLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class RangoIngresosLookup : SyCatalogoLookupBase<RangoIngresosLookup>
    {
        /// <summary>
        /// Reads the catalogue under the code "RANGOINGRESOS". The false flag is passed unchanged
        /// to LookupCriteria.
        /// </summary>
        public static RangoIngresosLookup Get()
        {
            return DataPortal.Fetch<RangoIngresosLookup>(new LookupCriteria<RangoIngresosLookup>("RANGOINGRESOS", false));
        }

        private RangoIngresosLookup() { }

    }
}
