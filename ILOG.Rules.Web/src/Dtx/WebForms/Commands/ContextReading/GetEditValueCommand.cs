/*
 * Reads the value of the selected decision-table cell and adds it to the context's response as an
 * UpdateResponse whose CurrentValue is the parameter text in invariant form. Selections that are
 * not cells add nothing. The command reports that it does not change the context.
 */
using ILOG.Rules.Dtx;
using ILOG.Rules.Dtx.Forms;
using ILOG.Rules.Dtx.RuleTeamServer;

namespace ILOG.Rules.Web.Dtx.WebForms.Commands.ContextReading
{
	internal class GetEditValueCommand : WebDTCommand
	{
		private readonly DTGridDescriptor _selection;
		public GetEditValueCommand(DTGridDescriptor selection)
		{
			_selection = selection;
		}

		public override bool Execute(DTContext dtContext, System.Web.UI.Page page)
		{
			string retValue = string.Empty;
			if (_selection.ElementType == DTGridType.Cell
			|| _selection.ElementType == DTGridType.CellInError)
			{
				DTArgumentDescriptor desc = Utilities.GetArgumentDescriptor(_selection, dtContext);
				DTExpressionInstance expressionInstance = dtContext.Matrix.GetExpressionInstance(desc);
				// An empty string is still sent in several cases: no expression instance, an
				// otherwise predicate, no placeholders, or an argument index at or past the
				// placeholder count. For example, index 2 with 2 placeholders sends "".
				if (expressionInstance != null && !expressionInstance.IsOtherwisePredicate && expressionInstance.PlaceHolders.Count > 0 && desc.ArgumentIndex < expressionInstance.PlaceHolders.Count)
				{
					int @index = desc.ArgumentIndex;
					string phValue = expressionInstance.GetParameterText(@index);
					DTExpressionParameterConverter converter = new DTExpressionParameterConverter(new DTExpressionParameterInfo(expressionInstance.ExpressionDefinition, expressionInstance, @index));
					retValue = converter.ConvertToInvariantString(phValue);
				}
				dtContext.Response.Add(new UpdateResponse { CurrentValue = retValue });
			}
			return true;
		}

		public override bool ChangeContext
		{
			get { return false; }
		}
	}
}
