namespace Nortebex.Syllabus.Nucleo.BL
{
    using System;
    using Nortebex.Syllabus.Framework.Csla.Base;
    using Csla;
    using Csla.Data;

    /// <summary>
    /// OrganizacionContactoTelefonoInfo (read only object).<br/>
    /// This is a generated <see cref="OrganizacionContactoTelefonoInfo"/> business object.
    /// </summary>
    [Serializable]    
    public class OrganizacionContactoTelefonoInfo : SyReadOnlyBase<OrganizacionContactoTelefonoInfo>
    {
        #region [ Propiedades ]

        /// <summary>
        /// Internal setters, filled only by Child_Fetch inside this assembly.
        /// </summary>
        public int Id { get; internal set; }
        public int NumeroUsuario { get; internal set; }
        public string Telefono { get; internal set; }
        /// <summary>
        /// Tipo holds the catalog item name, "itc_nombre", and not a code.
        /// </summary>
        public string Tipo { get; internal set; }
        public int CodigoPais { get; internal set; }
        public string CodigoLocal { get; internal set; }
        public int Extension { get; internal set; }

        #endregion

        #region [ Factory Methods ]

        /// <summary>
        /// Factory method. Loads a <see cref="OrganizacionContactoTelefonoInfo" /> object from the current row in the
        /// </summary>
        /// <returns>A reference to the fetched <see cref="OrganizacionContactoTelefonoInfo"/> object.</returns>
        internal static OrganizacionContactoTelefonoInfo GetOrganizacionContactoTelefonoInfo(SafeDataReader childData)
        {
            return DataPortal.FetchChild<OrganizacionContactoTelefonoInfo>(childData);            
        }

        #endregion

        #region [ Constructors ]

        /// <summary>
        /// Initializes a new instance of the <see cref="OrganizacionContactoTelefonoInfo"/> class.
        /// </summary>
        /// <remarks> Do not use to create a Csla object. Use factory methods instead.</remarks>
        private OrganizacionContactoTelefonoInfo()
        { 
            /* Require use of factory methods */ 
        }
        #endregion

        #region Data Access Portal

        #region Fetch

        /// <summary>
        /// Loads a <see cref="OrganizacionContactoTelefonoInfo"/> object from the <see cref="SafeDataReader"/>.
        /// </summary>
        private void Child_Fetch(SafeDataReader sdr)
        {
            // Each Convert.ToInt32 throws on DBNull. A phone with no extension therefore needs a
            // numeric value in tel_extension, not null.
            Id = Convert.ToInt32(sdr.GetValue("tel_id"));            
            NumeroUsuario = Convert.ToInt32(sdr.GetValue("tel_numero_usuario"));
            // The string columns become empty strings when they hold DBNull.
            Telefono = sdr.GetString("telefono");
            Tipo = sdr.GetString("itc_nombre");
            CodigoPais = Convert.ToInt32(sdr.GetValue("tel_codigo_pais"));
            CodigoLocal = sdr.GetString("tel_codigo_local");
            Extension = Convert.ToInt32(sdr.GetValue("tel_extension"));
        }

        #endregion

        #endregion
    }
}
