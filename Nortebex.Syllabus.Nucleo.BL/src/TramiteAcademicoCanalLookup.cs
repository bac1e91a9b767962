/*
 * A catalog lookup fetched through the data portal and built by the factory named in
 * ObjectFactory. Get passes the string "ESTADOTRAMCAN" with false as the second LookupCriteria
 * argument, the same false that CantonTodosLookup passes.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable]
    [Csla.Server.ObjectFactory("Object=TramiteAcademicoCanalLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class TramiteAcademicoCanalLookup : Nortebex.Syllabus.Framework.Csla.Base.SyCatalogoLookupBase<TramiteAcademicoCanalLookup>
    {
        #region Factory Methods

        public static TramiteAcademicoCanalLookup Get()
        {
            return DataPortal.Fetch<TramiteAcademicoCanalLookup>(new LookupCriteria<TramiteAcademicoCanalLookup>("ESTADOTRAMCAN", false));
        }

        #endregion

        #region Métodos

        /// <summary>
        /// The constructor is private, so Get is the only way to obtain an instance.
        /// </summary>
        private TramiteAcademicoCanalLookup() {  }

        #endregion
    }
}
