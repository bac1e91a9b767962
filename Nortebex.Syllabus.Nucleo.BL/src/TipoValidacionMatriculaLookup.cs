/*
 * Loads the catalog list for code "TIPOVALMAT" as a name/value lookup. The factory named in the
 * ObjectFactory attribute builds it, and the private constructor keeps callers on Get.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Core;
using Csla.Server;
using Csla;
using Csla.Validation;
using Nortebex.Syllabus.Framework.Dal;


namespace Nortebex.Syllabus.Nucleo.BL
{
    #region DataPortal

    [Serializable]
    [ObjectFactory("Object=TipoValidacionMatriculaLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class TipoValidacionMatriculaLookup : SyCatalogoLookupBase<TipoValidacionMatriculaLookup>
    {
        public static TipoValidacionMatriculaLookup Get()
        {
            // Passes false as the second LookupCriteria argument.
            return DataPortal.Fetch<TipoValidacionMatriculaLookup>(
            new LookupCriteria<TipoValidacionMatriculaLookup>("TIPOVALMAT", false));
        }
      
        /// <summary>
        /// Private and empty, so instances come only through Get and the data portal.
        /// </summary>
        private TipoValidacionMatriculaLookup() {

        }
    }
    #endregion
}
