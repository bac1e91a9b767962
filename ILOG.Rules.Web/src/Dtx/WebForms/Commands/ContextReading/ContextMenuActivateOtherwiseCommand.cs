/*
 * Answers the context-menu query for a decision-table cell by reporting whether an otherwise
 * choice can be activated there. Execute maps the selected descriptor onto the matrix and finds
 * the condition at that cell. It then scans the conditions grouped under that condition's parent
 * for one whose expression is already an otherwise predicate, and sends the answer back in an
 * UpdateResponse.
 */
using System.Web;
using System.Web.UI;

using ILOG.Rules.Dt.Expression;
using ILOG.Rules.Dt.Model.Expression;
using ILOG.Rules.Dt.Model.DataTable;
using ILOG.Rules.Dtx.RuleTeamServer;
using ILOG.Rules.Xml;
using ILOG.Rules.Dtx;
using ILOG.Rules.Brl.Parsing;
using ILOG.Rules.Parser;
using ILOG.Rules.Model;
using ILOG.Rules.Brl;
using ILOG.Rules.Brl.Brldf;
using ILOG.Rules.Dt.Model.Common;
using ILOG.Rules.Web.UI;
using ILOG.Rules.Web.Dtx.WebForms.Commands;

namespace ILOG.Rules.Web.Dtx.WebForms.Commands.ContextReading {
    internal class ContextMenuActivateOtherwiseCommand : WebDTCommand {

        private readonly DTGridDescriptor _selection;

        public ContextMenuActivateOtherwiseCommand(DTGridDescriptor selection) {
            _selection = selection;
        }

        /// <summary>
        /// The command only inspects the table, so it reports no change to the editing context.
        /// </summary>
        public override bool ChangeContext {
            get {
                return false;
            }
        }

        public override bool Execute(DTContext dtContext, Page page) {
            bool otherwiseIsActive = false;
            DTGridDescriptor descriptor = Utilities.GetMatrixDescriptor(_selection, dtContext);
            bool hasPredicate = false;
            DTCondition condition = Utilities.Condition(dtContext.Matrix, descriptor as DTCellDescriptor);
            // With no condition at the cell, or no parent condition, hasPredicate stays false and
            // otherwise is reported as active.
            if (condition != null && condition.From != null) {
                foreach (DTCondition varPredicate in condition.From.Conditions) {
                    IlrDTExpressionInstance varExpressionInstance = varPredicate.Expression;
                    if (varExpressionInstance.IsOtherwisePredicate) {
                        hasPredicate = true;
                        break;
                    }
                }
            }
            if (!hasPredicate) {
                otherwiseIsActive = true;
            }
            dtContext.Response.Add(new UpdateResponse() {
                ActivateOtherwise = otherwiseIsActive
            });
            // Always reports success; the outcome travels in the response, not in the return
            // value.
            return true;
        }
    }
}
