using System;
using System.Data.SqlClient;
using Csla;
using Nortebex.Syllabus.Framework.Dal;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Data;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Read-only child row of SyLookupJerarquicoList; its setters are internal so only this
    /// assembly fills it while reading.
    /// </summary>
    [Serializable]
    public class SyLookupJerarquicoInfo: SyReadOnlyChildBase<SyLookupJerarquicoInfo>
    {
        #region Propiedades

        /// <summary>
        /// Nombre de la opcion de catalogo
        /// </summary>
        public string Nombre { get; internal set; }

        /// <summary>
        /// Nombre de la entidad padre
        /// </summary>
        public string PadreNombre { get; internal set; }

        /// <summary>
        /// Id de la entidad padre
        /// </summary>
        public int PadreId { get; internal set; }
        #endregion

        #region "Metodos Factory"

        private SyLookupJerarquicoInfo()
        {
            /* force use of factory methods */
        }

        /// <summary>
        /// Uses Fetch rather than FetchChild, so the reader goes through a root-style data portal
        /// call for each row.
        /// </summary>
        internal static SyLookupJerarquicoInfo GetItemInfoSocioEconomica(Csla.Data.SafeDataReader childData)
        {
            return Csla.DataPortal.Fetch<SyLookupJerarquicoInfo>(childData);
        }
        #endregion
    }
}
