/*
 * Read-only row for one organization contact, built only by the data portal's child fetch from the
 * current row of a SafeDataReader. The internal setters keep assignment inside the assembly.
 */
using System;
using Csla;
using Csla.Data;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Nucleo.BL
{
    [Serializable()]
    public class OrganizacionContactoInfo : SyReadOnlyBase<OrganizacionContactoInfo>
    {
        #region Business Methods
        public Int32 Id { get; internal set; }
        public String Nombre { get; internal set; }
        public String Cargo { get; internal set; }
        #endregion

        #region Customized Child Factory Methods
		/// <summary>
		/// Reads the reader's current row without advancing it, so the calling list drives Read.
		/// </summary>
		internal static OrganizacionContactoInfo GetOrganizacionContactoInfo( SafeDataReader childData )
		{
			return DataPortal.FetchChild<OrganizacionContactoInfo>( childData );
		}

		#endregion
        #region private empty constructor
        private OrganizacionContactoInfo() { /* require use of factory methods */ }
		#endregion
        #region Data Access
       private void Child_Fetch( Csla.Data.SafeDataReader sdr )
        {
            // Convert.ToInt32 accepts whatever numeric type the provider returns for orc_id.
            this.Id = Convert.ToInt32( ( sdr ).GetValue( "orc_id" ) );
            this.Nombre = sdr.GetString( "per_nombre" );
            this.Cargo = sdr.GetString( "orc_cargo" );
        }
        #endregion
    }
}
