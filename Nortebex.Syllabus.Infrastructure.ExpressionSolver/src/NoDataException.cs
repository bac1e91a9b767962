/*
 * Solver exception whose parameterless constructor takes FriendlyMessage from
 * Mensajes.NoExistenDatosExpresion; the other constructors keep only the message and the inner
 * exception.
 */
using Nortebex.Syllabus.Recursos.BL;
using System;

namespace Nortebex.Syllabus.Infrastructure.ExpressionSolver
{
    [Serializable]
    public class NoDataException : ExpressionSolverException
    {
        public NoDataException()
        {
            base.FriendlyMessage = Mensajes.NoExistenDatosExpresion;
        }

        public NoDataException(string message) : base(message) { }

        public NoDataException(string message, Exception inner) : base(message, inner) { }
    }
}
