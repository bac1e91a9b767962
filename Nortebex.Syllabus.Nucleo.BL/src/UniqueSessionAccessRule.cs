/*
 * Access rule that rejects a login by throwing UniqueSessionAccessException when
 * ExisteSesionActivaCmd reports an active session for the system code and username.
 */
using Nortebex.Syllabus.Framework;

namespace Nortebex.Syllabus.Nucleo.BL
{
	public class UniqueSessionAccessRule : IAccessRule
	{

		public string Name { get; set; }

		public int Priority { get; set; }
		
		public void CheckRule( string codigoSistema, string username )
		{
			if( ExisteSesionActivaCmd.Execute( codigoSistema, username ) )
				throw new UniqueSessionAccessException();
		}
	}
}
