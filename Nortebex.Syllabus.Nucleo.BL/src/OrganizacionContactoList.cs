/*
 * Read-only list of an organization's contacts. The factory wraps the organization id in a
 * SingleCriteria, and DataPortal_Fetch passes that id to a stored procedure. Each returned row is
 * turned into an OrganizacionContactoInfo.
 */
using System;
using System.Data;
using Csla;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;

namespace Nortebex.Syllabus.Nucleo.BL
{
	[Serializable()]
	public class OrganizacionContactoList : SyReadOnlyListBase<OrganizacionContactoList, OrganizacionContactoInfo>
	{
		#region Factory Methods

		public static OrganizacionContactoList GetOrganizacionContactoList( Int32 filter )
		{
			return DataPortal.Fetch<OrganizacionContactoList>( new Csla.SingleCriteria<OrganizacionContactoList, Int32>( filter ) );
		}

		private OrganizacionContactoList() { /* require use of factory methods */ }

		#endregion

		#region Data Access

		private void DataPortal_Fetch( Csla.SingleCriteria<OrganizacionContactoList, Int32> criteria )
		{
			// Events stay off and the list is opened for writing while loading, since a read-only
			// list rejects Add. Both settings are restored after the loop.
			this.RaiseListChangedEvents = false;
			IsReadOnly = false;

			using( var database = Framework.Dal.DatabaseFactory.CreateDatabase() )
			{
				var comando = database.CreateSPCommand( "PKG_SGA_ORG_CONTACTO.PRC_OBT_ORG_CONTACTOS" );
				database.AddParameterWithValue( comando, "en_orc_organizacion", criteria.Value );
				database.AddParameter( comando, "sq_resultados", DbType.Object, ParameterDirection.Output );

				using( var reader = database.ExecuteSafeDataReader( comando ) )
				{
					// A null reader ends the loop at once, leaving the list empty.
					while( reader != null && reader.Read() )
					{
						Add( OrganizacionContactoInfo.GetOrganizacionContactoInfo( reader ) );

					}
				}
			}

			IsReadOnly = true;
			this.RaiseListChangedEvents = true;
		}

		#endregion
	}
}
