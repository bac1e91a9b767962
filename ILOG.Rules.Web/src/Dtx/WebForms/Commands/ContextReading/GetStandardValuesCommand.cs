/*
 * Answers a client request for the standard values of one argument of a decision-table cell. The
 * client selection becomes a matrix argument descriptor, and the condition or action at that cell
 * is found, or created if absent. Its expression definition and instance then feed a
 * DTExpressionParameterInfo, whose standard values go into an UpdateResponse queued on the
 * context.
 */
using System;
using System.Collections.Generic;
using ILOG.Rules.Dtx;
using ILOG.Rules.Dtx.RuleTeamServer;
using ILOG.Rules.Dt.Model.DataTable;
using System.Web.UI;

namespace ILOG.Rules.Web.Dtx.WebForms.Commands.ContextReading
{
    class GetStandardValuesCommand:WebDTCommand
    {
        /// <summary>
        /// Client-side selection; Execute never changes it, because GetArgumentDescriptor always
        /// hands back a newly built descriptor.
        /// </summary>
        readonly DTGridDescriptor _selection;

        public GetStandardValuesCommand(DTGridDescriptor selection)
        {
            _selection = selection;
        }

        public override bool Execute(DTContext dtContext, Page page)
        {
            DTArgumentDescriptor descriptor = Utilities.GetArgumentDescriptor(_selection, dtContext);
            UpdateResponse response = new UpdateResponse { StandardValues = null };
            DTExpressionDefinition ed = null;
            DTExpressionInstance ei = null;
            // GetArgumentDescriptor tags condition columns ArgC and action columns ArgA; the
            // lookups below need the matching cell types ActCC and ActAC.
            if (descriptor.ElementType == DTGridType.ArgC)
            {
                descriptor.ElementType = DTGridType.ActCC;
                DTCondition condition = Utilities.Condition(dtContext.Matrix, descriptor);
                if (condition != null)
                {
                    ed = condition.Definition.ExpressionDefinition;
                    ei = condition.Expression;
                }
            }
            else
            {
                descriptor.ElementType = DTGridType.ActAC;
                DTAction action = Utilities.Action(dtContext.Matrix, descriptor);
                if (action != null)
                {
                    ed = action.Definition.ExpressionDefinition;
                    ei = action.Expression;
                }
            }

            if (ed != null && ed.PlaceHolders != null && ed.PlaceHolders.Count > 0)
            {
                DTExpressionParameterInfo info;
                // An instance with no parameters is passed as null, so the parameter info works
                // from the definition alone.
                if (ei != null && ei.Parameters != null && ei.Parameters.Count > 0)
                {
                    info = new DTExpressionParameterInfo(ed, ei, descriptor.ArgumentIndex);
                }
                else
                {
                    info = new DTExpressionParameterInfo(ed, null, descriptor.ArgumentIndex);
                }
                response.StandardValues = info.StandardValues != null ? new List<string>(info.StandardValues) : null;
            }
            // The response is queued even when no standard values were found, with StandardValues
            // left null.
            dtContext.Response.Add(response);

            return true;
        }

        public override bool ChangeContext
        {
            get { return false; }
        }
    }
}
