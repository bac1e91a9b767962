/*
 * Exception derived directly from System.Exception rather than from the solver's base, so it
 * carries no FriendlyMessage and is not caught by handlers written for ExpressionSolverException.
 */
using System;
using System.Runtime.Serialization;

namespace Nortebex.Syllabus.Infrastructure.ExpressionSolver
{
    [Serializable]
    public class WrongNumberOfParametersException : Exception
    {
        //
        // For guidelines regarding the creation of new exception types, see
        //    http://msdn.microsoft.com/library/default.asp?url=/library/en-us/cpgenref/html/cpconerrorraisinghandlingguidelines.asp
        // and
        //    http://msdn.microsoft.com/library/default.asp?url=/library/en-us/dncscol/html/csharp07192001.asp
        //

        public WrongNumberOfParametersException()
        {
        }

        public WrongNumberOfParametersException(string message) : base(message)
        {
        }

        public WrongNumberOfParametersException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Deserialization constructor for a [Serializable] exception, letting the runtime rebuild
        /// the instance from SerializationInfo.
        /// </summary>
        protected WrongNumberOfParametersException(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        {
        }
    }
}
