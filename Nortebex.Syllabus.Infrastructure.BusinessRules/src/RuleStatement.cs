/*
 * Holds a named rule whose condition and action are set by chained calls, then run by Evaluate,
 * which calls the action only when the condition returns true.
 */
using System;
namespace Nortebex.Syllabus.Infrastructure.BusinessRules
{
    public class RuleStatement
    {
        public RuleStatement(string name)
        {
            Name = name;
        }
        public string Name { get; set; }
        Action Action { get; set; }
        Func<bool> Condition { get; set; }
        public RuleStatement WithThisConditions(Func<bool> condition)
        {
            Condition = condition;
            return this;
        }
        public void ApplyThis(Action action)
        {
            Action = action;
        }
        /// <summary>
        /// Both delegates must be set first, since invoking an unset delegate throws.
        /// </summary>
        public void Evaluate()
        {
            if (Condition())
            {
                Action();
            }
        }
    }
}
