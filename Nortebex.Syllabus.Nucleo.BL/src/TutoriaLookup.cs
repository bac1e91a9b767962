/*
 * Lookup list of tutoring entries, fetched with no criteria through the data portal. The
 * ObjectFactory attribute names the factory that fills it. It derives from SyLookupBase rather
 * than SyCatalogoLookupBase, so no catalog code is given.
 */
using System;

using Nortebex.Syllabus.Framework.Csla.Base;

using Csla.Server;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable()]
    [ObjectFactory("Object=TutoriaLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class TutoriaLookup : SyLookupBase<TutoriaLookup>
    {
        #region Factory methods

        public static TutoriaLookup GetTutoriaLookup()
        {
            return Csla.DataPortal.Fetch<TutoriaLookup>();
        }

        #endregion
        #region Constructor

        private TutoriaLookup()
        {
        }

        #endregion
    }
}
