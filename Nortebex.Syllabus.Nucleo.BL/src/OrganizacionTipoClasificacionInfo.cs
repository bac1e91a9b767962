using System;
using Csla;
using Csla.Core;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

/// <summary>
/// Esta clase define el comportamiento para la clasificación de organizaciones.
/// </summary>
namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// One type and classification pair; ids and names come from the same row.
    /// </summary>
    [Serializable]
    [ObjectFactory("Object=OrganizacionTipoClasificacionInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class OrganizacionTipoClasificacionInfo : SyReadOnlyChildBase<OrganizacionTipoClasificacionInfo>
    {
        #region Propertys
        /// <summary>
        /// Identificador unico de Tipo Organizacion
        /// </summary>
        public int TipoId { get; set; }

        /// <summary>
        /// Nombre de tipo organizacion.
        /// </summary>
        public string Tipo { get; set; }

        /// <summary>
        /// Identificador unico de Clasificacion Organizacion.
        /// </summary>
        public int ClasificacionId { get; set; }
        /// <summary>
        /// Nombre de clasificacion organizacion.
        /// </summary>
        public string Clasificacion { get; set; }
        #endregion

        #region Factory Methods


        /// <summary>
        /// Reads the current row of the parent reader without moving it.
        /// </summary>
        internal static OrganizacionTipoClasificacionInfo GetOrganizacionTipoClasificacionInfo(SafeDataReader childData)
        {
            return DataPortal.FetchChild<OrganizacionTipoClasificacionInfo>(childData);
        }

        private OrganizacionTipoClasificacionInfo()
        {
        }
        #endregion
    }
}
