/*
 * Defines the event argument types of a rule data source: a cancellable base carrying the input
 * parameters, a selecting variant that adds the select arguments and an ExecutingSelectCount flag,
 * and a status type reporting affected rows.
 */
using System;
using System.Web;
using ILOG.Rules.Dt.Model.Common;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Collections.Specialized;

namespace ILOG.Rules.Web.UI
{
    /// <summary>
    /// Cancel is inherited from CancelEventArgs and starts false.
    /// </summary>
    public class RuleDataSourceMethodEventArgs : System.ComponentModel.CancelEventArgs
    {
        private IOrderedDictionary _inputParameters;
        public RuleDataSourceMethodEventArgs(IOrderedDictionary inputParameters)
            : base()
        {
            // The dictionary is kept by reference, so handlers that change InputParameters change
            // the caller's dictionary.
            _inputParameters = inputParameters;
        }
        public IOrderedDictionary InputParameters
        {
            get { return _inputParameters; }
        }
    }

    public class RuleDataSourceSelectingEventArgs : RuleDataSourceMethodEventArgs
    {
        private DataSourceSelectArguments _arguments;
        private bool _executingSelectCount;

        public RuleDataSourceSelectingEventArgs(IOrderedDictionary inputParameters, DataSourceSelectArguments arguments, bool executingSelectCount)
            : base(inputParameters)
        {
            _arguments = arguments;
            _executingSelectCount = executingSelectCount;
        }

        public DataSourceSelectArguments Arguments
        {
            get { return _arguments; }
        }

        public bool ExecutingSelectCount
        {
            get { return _executingSelectCount; }
        }
    }

    public class RuleDataSourceStatusEventArgs : EventArgs
    {
        private int _affectedRecords;

        /// <summary>
        /// The constructor is internal, so only this assembly creates status arguments;
        /// AffectedRows returns the count given here.
        /// </summary>
        internal RuleDataSourceStatusEventArgs(int affectedRecords)
            : base()
        {
            _affectedRecords = affectedRecords;
        }

        public int AffectedRows
        {
            get { return _affectedRecords; }
        }
    }
}
