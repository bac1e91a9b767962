/*
 * Writes the text entered for one table cell into the decision table matrix and sends the cell's
 * new display text back to the client. Execute resolves the target argument from the selection,
 * keeps the cell's current value as a string for Undo, then calls UpdateValue. UpdateValue clears
 * the cell's expression when the text is null or empty, and otherwise runs a ValueEditCommand on
 * the matrix. Undo runs UpdateValue again with the saved text.
 */
using System;
using System.Web;
using System.Web.UI;
using ILOG.Rules.Web.Dtx.WebForms.Architecture;
using ILOG.Rules.Dtx;
using ILOG.Rules.Dtx.RuleTeamServer;
namespace ILOG.Rules.Web.Dtx.WebForms.Commands.ContextWriting {
    class ValueUpdateCommand : WebDTCommand {
        #region Properties

        readonly DTGridDescriptor _selection;
        /// <summary>
        /// Resolved on every Execute; UpdateValue and Undo depend on it, so Undo needs a prior
        /// Execute on this instance.
        /// </summary>
        DTArgumentDescriptor _target;
        readonly string _argument;
        /// <summary>
        /// Stays null when the cell had no value, in which case Undo passes null and takes the
        /// clearing branch.
        /// </summary>
        string _oldValue;

        public override bool CanUndo {
            get {
                return true;
            }
        }

        #endregion

        #region Constructors

        public ValueUpdateCommand(DTGridDescriptor selection, string argument) {
            _selection = selection;
            _argument = argument;
        }

        #endregion

        #region Methods

        public override bool Execute(DTContext dtContext, Page page) {
            _target = Utilities.GetArgumentDescriptor(_selection, dtContext);
            object value = dtContext.Matrix.GetValue(_target);
            if (value != null) {
                _oldValue = value.ToString();
            }
            UpdateValue(dtContext, _argument);
            return true;
        }

        private void UpdateValue(DTContext context, string value) {
            String formattedValue = value;
            var expressionInstance = context.Matrix.GetExpressionInstance(_target);
            // Remains empty in the clearing branch, so the client then receives an empty display
            // text.
            string displayText = string.Empty;
            //If the value is empty we clear the cell
            if (string.IsNullOrEmpty(value)) {
                // When the cell has no expression, the matrix is left unchanged but a response is
                // still sent.
                if (expressionInstance != null) {
                    //If this cell was an expression, we want to re-initiate the description of the expression
                    expressionInstance.Clear();
                    context.Matrix.Refresh();
                }
            }
            else {
                context.Matrix.Execute(new ValueEditCommand(_target, formattedValue));
                // The display text is read back from the matrix after the edit, so it reflects the
                // stored expression and not the raw input.
                displayText = ILOG.Rules.Dtx.DTUtilities.GetDisplayText(context.Matrix.GetExpressionInstance(_target), _target.ArgumentIndex);
            }
            // The display text is HTML-encoded before it goes into the response; the selection is
            // sent as its string form.
            context.Response.Add(new UpdateResponse { CellDisplayText = new FormatValueUpdate { DisplayText = HttpUtility.HtmlEncode(displayText), Selection = _selection.ToString() } });
        }

        public override void Undo(DTContext dtContext, Page page) {
            UpdateValue(dtContext, _oldValue);
        }

        public override bool ChangeContext {
            get {
                return true;
            }
        }
        #endregion
    }
}
