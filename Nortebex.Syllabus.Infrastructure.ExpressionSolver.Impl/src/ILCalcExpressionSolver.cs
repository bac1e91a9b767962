/*
 * Evaluates one expression over every record of a parameter collection with an ILCalc CalcContext
 * and stores each double result in the record. Argument names are registered once, from the first
 * record. Each record then supplies its values by position through GetObjectArray, so every record
 * must list its parameters in the same order. Infinite results become DivisionByZeroException,
 * library errors are mapped to the solver's exception types, and the first failure ends the loop.
 */
using System;
using System.Collections.Generic;
using ILCalc;

namespace Nortebex.Syllabus.Infrastructure.ExpressionSolver.Impl
{
    /// <summary>
    /// It is to evaluate expressions using the ILCalc library
    /// </summary>
    public class ILCalcExpressionSolver : IExpressionSolver
    {
        #region Fields (1)
        
        private CalcContext<double> context;
        
        #endregion Fields

        #region Constructors (1)
        
        /// <summary>
        /// Constructor of the class
        /// </summary>
        public ILCalcExpressionSolver()
        {
            context = new CalcContext<double>();
        }
        
        #endregion Constructors

        #region Methods (1)
        
        // Public Methods (1) 
        /// <summary>
        /// To get the result of evaluate
        /// </summary>
        /// <param name="expression">Mathematical expression to evaluate</param>
        /// <param name="values">Values used in the evaluation</param>
        public void Execute(string expression, ref ExpressionParameterCollection values)
        {
            if (values.Records.Count == 0)
            {
                throw new NoDataException();
            }

            // Only the first record's names define the arguments; for example, names [a, b] mean
            // the first value of every later record binds to a.
            Record record = values.Records[0];
            
            context.Arguments.Clear();
            record.Parameters.ForEach(x => context.Arguments.Add(x.Name));
            
            foreach(Record item in values.Records)
            {
                try
                {
                    item.Result = context.Evaluate(expression, GetObjectArray(item.Parameters));
                    // An infinite result, such as 1/0 in double arithmetic, is reported as
                    // division by zero.
                    ThrowExceptionIfInfinityValue((double)item.Result);
                }
                catch (Exception ex)
                {
                    // Errors are classified by message text, and the DivisionByZeroException
                    // raised just above is rethrown without being wrapped.
                    if (ex.Message.Contains("Wrong arguments count"))
                        throw new WrongNumberOfParametersException(ex.Message, ex);
                    else
                        if (ex.Message.Contains("Incorrect construction"))
                        throw new InvalidExpressionException(ex.Message, ex);
                    else
                        if(ex.GetType() == typeof(DivisionByZeroException))
                            throw ex;
                        else
                            throw new ExpressionSolverException(ex.Message, ex);
                }
            }
        }

        public void Execute<T>(string expression, ref ExpressionParameterCollection<T> values)
        {
            throw new NotSupportedException();
        }

        #endregion Methods

        #region Other (2)
        
        // Private Methods (2) 
        private void ThrowExceptionIfInfinityValue(double result)
        {
            if (double.IsPositiveInfinity(result) || double.IsNegativeInfinity(result))
                throw new DivisionByZeroException();
        }
        
        /// <summary>
        /// Copies the values in list order, so [a=2, b=3] becomes [2.0, 3.0], matching the argument
        /// order registered from the first record.
        /// </summary>
        private static double[] GetObjectArray(List<ExpressionParameter> parameters)
        {
            List<double> list = new List<double>();
            parameters.ForEach(x => list.Add(x.Value));
            return list.ToArray();
        }

        #endregion Other
    }
}
