using System;
using Csla;
using Csla.Data;
using Csla.Server;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Read-only view of one address, with names and Guids for its type, country, province, canton,
    /// parish and residence zone.
    /// </summary>
    [System.Serializable]
    [ObjectFactory("Object=PersonaDireccionInfo;Assembly=Nortebex.Syllabus.Nucleo.BL")]
    public class PersonaDireccionInfo : SyReadOnlyChildBase<PersonaDireccionInfo>, IPersonaDireccionInfo
    {
        #region propiedades
        public string CallePrincipal { get; set; }

        public string CalleSecundaria { get; set; }

        public string NumeroCasa { get; set; }

        public string Referencia { get; set; }

        public int TipoDireccionId { get; set; }
        public string TipoDireccionNombre { get; set; }

        public string ZonaResidencia { get; set; }

        public string Provincia { get; set; }

        public string Parroquia { get; set; }

        public string Pais { get; set; }

        public string Canton { get; set; }

        public string Numero { get; set; }

        public string Barrio { get; set; }

        public Guid Guid { get; set; }

        public Guid CantonGuid { get; set; }

        public Guid PaisGuid { get; set; }

        public Guid ParroquiaGuid { get; set; }

        public Guid ProvinciaGuid { get; set; }

        public Guid ZonaResidenciaGuid { get; set; }

        public Guid TipoDireccionGuid { get; set; }
        #endregion
        #region constructores
        private PersonaDireccionInfo()
        {
        }
        #endregion

        /// <summary>
        /// Recuperar información de dirección asociado a un ente persona y/o dirección
        /// </summary>
        /// <param name="childData">Identificador de la Dirección</param>
        /// <returns>Información dirección </returns>
        internal static PersonaDireccionInfo Get(SafeDataReader childData)
        {
            // Built from the current row of a reader that the parent list owns and advances.
            return DataPortal.FetchChild<PersonaDireccionInfo>(childData);
        }

        /// <summary>
        /// Explicit implementation of the interface, so a factory can set the base Id
        /// while it stays hidden from the public surface.
        /// </summary>
        int IPersonaDireccionInfo.Id
        {
            get { return base.Id; }
            set { base.Id = value; }
        }
    }
}
