/*
 * Evaluates one expression for each record of a parameter collection with Flee and stores the
 * double result in that record. A single ExpressionContext is created once and reused, so its
 * variable set is shared by all records and calls. The first failure stops the loop, and earlier
 * records keep their results.
 */
using System;
using Flee.PublicTypes;

namespace Nortebex.Syllabus.Infrastructure.ExpressionSolver.Impl
{
    /// <summary>
    /// It is to evaluate expressions using the Flee library
    /// </summary>
    public class FleeExpressionSolver : IExpressionSolver
    {
        #region Fields (1)
        
        private readonly ExpressionContext _context;

        #endregion Fields

        #region Constructors (1)
        
        /// <summary>
        /// Constructor of the class
        /// </summary>
        public FleeExpressionSolver()
        {
            _context = new ExpressionContext();
            _context.Options.EmitToAssembly = true;
            // IntegersAsDoubles makes integer literals compile as doubles, so an expression such
            // as 1/2 yields 0.5 rather than 0.
            _context.Options.IntegersAsDoubles = true;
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
            // An empty collection is rejected before anything is compiled.
            if (values.Records.Count == 0)
            {
                throw new NoDataException();
            }

            foreach (Record item in values.Records)
            {
                try
                {
                     // Clearing first keeps variables from the previous record from carrying over
                     // into this one.
                     _context.Variables.Clear();
                    item.Parameters.ForEach(x => _context.Variables.Add(x.Name, x.Value));
                    // The expression is compiled again for each record, against the variables that
                    // record just supplied.
                    var e = _context.CompileGeneric<double>(expression);
                    item.Result = e.Evaluate();
                    }
                catch (ExpressionCompileException ex)
                {
                    // The compile reason is matched by its text: a syntax error becomes
                    // InvalidExpressionException, an undefined name (a variable the record did not
                    // supply) becomes WrongNumberOfParametersException, and anything else becomes
                    // a plain Exception.
                    if (ex.Reason.ToString().Contains("SyntaxError"))
                        throw new InvalidExpressionException(ex.Message, ex);
                    else
                        if (ex.Reason.ToString().Contains("UndefinedName"))
                        throw new WrongNumberOfParametersException(ex.Message, ex);
                    else
                        throw new Exception(ex.Message, ex);
                }

            }            
        }

        /// <summary>
        /// This solver does not handle generic collections; every call throws.
        /// </summary>
        public void Execute<T>(string expression, ref ExpressionParameterCollection<T> values)
        {
            throw new NotSupportedException();
        }
        
        #endregion Methods
    }
}
