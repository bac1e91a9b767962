using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Cat&#225;logo tipo lookup para niveles educativos
    /// El nombre y c&#243;digo construido no garantiza que coincida con la tabla del nivel educativo
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=NivelEducativoLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class NivelEducativoLookup : SyLookupBase<NivelEducativoLookup>
    {
        /// <summary>
        /// The fetch passes no criteria, so which catalog rows are loaded and how names and codes
        /// are built is decided by the object factory, not here.
        /// </summary>
        public static NivelEducativoLookup Get()
        {
            return Csla.DataPortal.Fetch<NivelEducativoLookup>();
        }
        private NivelEducativoLookup()
        {
        }
    }
}
