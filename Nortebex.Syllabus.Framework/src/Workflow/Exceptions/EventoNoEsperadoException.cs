using System;

namespace Nortebex.Syllabus.Framework.Workflow.Exceptions
{
	/// <summary>
	/// Excepción que se utiliza cuando se recibe un evento que no era esperado
	/// </summary>
	[Serializable]
	public class EventoNoEsperadoException : SyException
	{
		/// <summary>
		/// Passes an empty second argument to SyException.
		/// </summary>
		public EventoNoEsperadoException( string message ) : base( message, String.Empty ) { }
	}
}
