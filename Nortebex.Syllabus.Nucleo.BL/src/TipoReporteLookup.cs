/*
 * Catalog lookup of report types under the catalog code "TIPOREPORTE". The private constructor
 * forces callers to use the factory method, and the ObjectFactory attribute routes the fetch.
 */
namespace Nortebex.Syllabus.Nucleo.BL
{
    using System;
    using Framework.Csla.Base;
    using Csla.Server;

    [Serializable()]
    [ObjectFactory("Object=TipoReporteLookup;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class TipoReporteLookup : SyCatalogoLookupBase<TipoReporteLookup>
    {
        #region [ Constructors ]

        private TipoReporteLookup() { }

        #endregion

        #region [ Factory Methods ]

        /// <summary>
        /// Retrieves a TipoReporteLookup object with all children populated from the database.
        /// </summary>
        public static TipoReporteLookup GetTipoReporteLookup()
        {
            // The second LookupCriteria argument is true here, while TipoReporteTramiteLookup and
            // IdentificacionTipoLookup pass false. Each call fetches again.
            return Csla.DataPortal.Fetch<TipoReporteLookup>(
                                        new LookupCriteria<TipoReporteLookup>("TIPOREPORTE", true)
                                    );
        }

        #endregion
    }
}
