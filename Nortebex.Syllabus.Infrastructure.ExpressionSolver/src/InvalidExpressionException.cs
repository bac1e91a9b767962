/*
 * Solver exception whose parameterless constructor fills FriendlyMessage from
 * Mensajes.ExpresionInvalida.
 */
using Nortebex.Syllabus.Recursos.BL;
using System;

namespace Nortebex.Syllabus.Infrastructure.ExpressionSolver
{
    [Serializable]
    public class InvalidExpressionException : ExpressionSolverException
    {
        public InvalidExpressionException()
        {
            base.FriendlyMessage = Mensajes.ExpresionInvalida;
        }

        /// <summary>
        /// The message forms skip the friendly text and forward to ExpressionSolverException.
        /// </summary>
        public InvalidExpressionException(string message) : base(message) { }

        public InvalidExpressionException(string message, Exception inner) : base(message, inner) { }
    }
}
