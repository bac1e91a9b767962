using System;
using System.Text;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;
using System.Data.SqlClient;
using System.Data;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// Esta entidad, representa la información de las identificaciones del contacto de una organización
    /// </summary>
    [Serializable]
    public class OrganizacionContactoIdentificacionInfo : SyReadOnlyBase<OrganizacionContactoIdentificacionInfo>
    {
        /// <summary>
        /// Identificador del contacto de la organización
        /// </summary>
        public int Id { get; internal set; }

        /// <summary>
        /// Tipo de la Identificación
        /// </summary>
        public string Tipo { get; internal set; }

        /// <summary>
        /// Identificación
        /// </summary>
        public string Identificacion { get; internal set; }

        #region "Metodos Factory"

        /// <summary>
        /// Called once per reader row by the owning list while its cursor is positioned on that
        /// row.
        /// </summary>
        internal static OrganizacionContactoIdentificacionInfo GetOrganizacionContactoIdentificacionInfo(SafeDataReader childData)
        {
            return DataPortal.FetchChild<OrganizacionContactoIdentificacionInfo>(childData);
        }

        private OrganizacionContactoIdentificacionInfo()
        {
            /* force use of factory methods */
        }

        /// <summary>
        /// The column names must match those the procedure returns; orc_id goes through Convert
        /// because its database type may not be a plain int.
        /// </summary>
        private void Child_Fetch(SafeDataReader sdr)
        {
            this.Id = Convert.ToInt32(sdr.GetValue("orc_id"));
            this.Tipo = sdr.GetString("itc_nombre");
            this.Identificacion = sdr.GetString("ent_identificacion");
        }
        #endregion
    }
}
