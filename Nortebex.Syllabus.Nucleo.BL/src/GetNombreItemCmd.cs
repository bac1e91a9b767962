/*
 * Obsolete command that fetches one value for an item id from a stored procedure. Execute wraps
 * the id in a command and sends it through the data portal. It then reads Result from the object
 * the portal returns, which DataPortal_Execute filled.
 */
using System;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Dal;

namespace Nortebex.Syllabus.Nucleo.BL
{
	[Obsolete]
    [Serializable()]
    public class GetNombreItemCmd : SyCommandBase<GetNombreItemCmd>
    {
		#region Business Methods
		
		internal int _itemId = 0;
		internal string _result;

		public static bool CanExecuteCommand()
		{
			return true;
		}

		public static String Execute( int itemId )
		{
			GetNombreItemCmd cmd = new GetNombreItemCmd( itemId );
			// The portal may return a different instance, so the result is read from the returned
			// object, not from the one built above.
			cmd = DataPortal.Execute<GetNombreItemCmd>( cmd );
			return cmd.Result;
		}

		private GetNombreItemCmd( int itemId )
		{
			this._itemId = itemId;
			
		}

		public string Result
		{
			get { return _result; }
		}

		#endregion // Business Methods


		#region Data Access - Transactional & async not implemented

		protected override void DataPortal_Execute()
		{
			using( var database = DatabaseFactory.CreateDatabase() )
			{
				using( var comando = database.CreateSPCommand( "PKG_ADM_CATALOGO.PRC_OBT_ITEM_NOMBRE_POR_ID" ) )
				{
					database.AddParameterWithValue( comando, "en_id", this._itemId );
					database.AddParameter( comando, "sq_resultados", System.Data.DbType.Object, System.Data.ParameterDirection.Output );
					// ToString on the scalar throws if the call yields null.
					this._result = database.ExecuteScalar( comando ).ToString();
				}
				
			}
				
		}
		#endregion // Data Access
    }
}
