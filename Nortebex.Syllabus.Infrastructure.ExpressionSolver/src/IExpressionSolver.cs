namespace Nortebex.Syllabus.Infrastructure.ExpressionSolver
{
    public interface IExpressionSolver
    {
        /// <summary>
        /// Run an expression standing for formulas or operations
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="values"></param>
        void Execute(string expression, ref ExpressionParameterCollection values);

        /// <summary>
        /// Run an expression standing for formulas or operations
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="values"></param>
        void Execute<T>(string expression, ref ExpressionParameterCollection<T> values);
    }
}
