/*
 * Represents one read-only row with a code and a name. It is the item type of OrganizacionTipoList
 * and is built from a SafeDataReader by the data portal's child fetch rather than by a
 * constructor.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Server;
using System.Data.SqlClient;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ConfiguracionProceso.BL
{
    [Serializable]
    [ObjectFactory("Object=OrganizacionTipoInfo;Assembly=Nortebex.Syllabus.ConfiguracionProceso.BL")]
    public class OrganizacionTipoInfo : SyReadOnlyChildBase<OrganizacionTipoInfo>
    {
        #region Properties

        public string Codigo { get; set; }

        public string Nombre { get; set; }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Internal, so only code in this assembly can build an item from a reader.
        /// </summary>
        internal static OrganizacionTipoInfo GetOrganizacionTipoInfo(SafeDataReader childData)
        {
            return DataPortal.FetchChild<OrganizacionTipoInfo>(childData);
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Private, so the data portal child fetch is the only creation path.
        /// </summary>
        private OrganizacionTipoInfo()
        {
            // require use of factory methods
        }

        #endregion

    }
}
