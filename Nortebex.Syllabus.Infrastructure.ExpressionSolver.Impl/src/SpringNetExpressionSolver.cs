/*
 * Evaluates an expression over each record with Spring.NET's expression language. The expression
 * is parsed once per call, and each record's parameters are bound as named variables in a
 * Hashtable. The parsed expression and the variable table are instance fields reused by every
 * call. Any evaluation error is rewrapped as a plain Exception and stops the loop, while parse
 * errors come from Parse unwrapped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Spring.Expressions;

namespace Nortebex.Syllabus.Infrastructure.ExpressionSolver.Impl
{
    /// <summary>
    /// It is to evaluate expressions using the Spring.NET library
    /// </summary>
    public class SpringNetExpressionSolver: IExpressionSolver
    {
        #region Fields (2)
        
        private IExpression exp;
        private IDictionary vars;
        
        #endregion Fields

        #region Constructors (1)
        
        /// <summary>
        /// Constructor of the class
        /// </summary>
        public SpringNetExpressionSolver()
        {
            vars = new Hashtable();
        }
        
        #endregion Constructors

        #region Methods (2)
        
        // Public Methods (2) 
        /// <summary>
        /// To get the result of evaluate
        /// </summary>
        /// <param name="expression">Mathematical expression to evaluate</param>
        /// <param name="values">Values used in the evaluation</param>
        public void Execute(string expression, ref ExpressionParameterCollection values)
        {
            if(values.Records.Count == 0)
            {
                throw new NoDataException();
            }

            exp = Expression.Parse(expression);
            foreach(Record item in values.Records)
            {   
                try
                {
                    // The table is cleared for each record because Hashtable.Add throws on a key
                    // that is already present, so a duplicate parameter name within one record
                    // ends as the wrapped exception.
                    vars.Clear();
                    item.Parameters.ForEach(x => vars.Add(x.Name, x.Value));
                    // The expression is evaluated with no root object, taking the record's
                    // parameters as variables.
                    item.Result = exp.GetValue(null, vars);
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        public void Execute<T>(string expression, ref ExpressionParameterCollection<T> values)
        {
            if (values.Records.Count == 0)
            {
                throw new NoDataException();
            }

            exp = Expression.Parse(expression);
            foreach (Record<T> item in values.Records)
            {
                try
                {
                    vars.Clear();
                    item.Parameters.ForEach(x => vars.Add(x.Name, x.Value));
                    // The result is cast to T; a value of another type throws
                    // InvalidCastException, which is wrapped like any other error.
                    item.Result = (T)exp.GetValue(null, vars);
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message, ex);
                }
            }
        }

        #endregion Methods
    }
}
