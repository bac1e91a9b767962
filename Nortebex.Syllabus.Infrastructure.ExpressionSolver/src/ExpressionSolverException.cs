/*
 * Base exception for the expression solver, built on the framework's SyException, plus a
 * division-by-zero subtype; its message constructors pass an empty string as the base's third
 * argument.
 */
using Nortebex.Syllabus.Recursos.BL;
using System;

namespace Nortebex.Syllabus.Infrastructure.ExpressionSolver
{
    [Serializable]
    public class ExpressionSolverException : Framework.SyException
    {
         public ExpressionSolverException() { }
        
        public ExpressionSolverException(string message) : base(message, null, string.Empty) { }

        public ExpressionSolverException(string message, Exception inner) : base(message, inner, string.Empty) { }
    }
    [Serializable]
    public class DivisionByZeroException : ExpressionSolverException
    {
        /// <summary>
        /// Only this parameterless form sets FriendlyMessage, from the Mensajes resources; the
        /// message-taking constructors leave it as the base sets it.
        /// </summary>
        public DivisionByZeroException() {
            base.FriendlyMessage = Mensajes.DivisionPorCero;
        }
        public DivisionByZeroException(string message) : base(message) { }
        public DivisionByZeroException(string message, Exception inner) : base(message, inner) { }
    }
}
