/*
 * SyException subtype that adds no message, fields or constructor arguments.
 */
using Nortebex.Syllabus.Framework;

namespace Nortebex.Syllabus.ObjectFactories {
	public class UnkownStereoTypeException : SyException {

		public UnkownStereoTypeException()
		{
		
		}
	}	
}
