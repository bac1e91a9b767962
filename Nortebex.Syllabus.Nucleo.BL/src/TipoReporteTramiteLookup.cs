/*
 * Catalog lookup of procedure report types under the catalog code "REPTRAMITE". The private
 * constructor forces callers to use Get, and the ObjectFactory attribute routes the fetch.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{
    using System;

    using Framework.Csla.Base;
    using Csla.Server;

    [Serializable()]
    [ObjectFactory("Object=TipoReporteTramiteLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class TipoReporteTramiteLookup : SyCatalogoLookupBase<TipoReporteTramiteLookup>
    {
        #region [ Constructors ]

        private TipoReporteTramiteLookup() { }

        #endregion

        #region [ Factory Methods ]

        /// <summary>
        /// Retrieves a TipoReporteTramiteLookup object with all children populated from the database.
        /// </summary>
        public static TipoReporteTramiteLookup Get()
        {
            // Passes false as the second LookupCriteria argument, unlike TipoReporteLookup.
            // Nothing is cached between calls.
            return Csla.DataPortal.Fetch<TipoReporteTramiteLookup>
                                (new LookupCriteria<TipoReporteTramiteLookup>("REPTRAMITE", false));
        }
        #endregion
    }
}
