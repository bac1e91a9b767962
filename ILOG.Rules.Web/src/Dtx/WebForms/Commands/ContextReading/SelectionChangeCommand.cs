using System.Web.UI;
using ILOG.Rules.Dtx.RuleTeamServer;

namespace ILOG.Rules.Web.Dtx.WebForms.Commands.ContextReading
{
    /// <summary>
    /// Moves the client selection to another element, as a click would: sends the new selection,
    /// its edit value and the zones that show the selected element. The context is not changed.
    /// </summary>
    internal class SelectionChangeCommand : WebDTCommand
    {
        private readonly DTGridDescriptor _from;
        private readonly DTGridDescriptor _to;

        public SelectionChangeCommand(DTGridDescriptor from, DTGridDescriptor to)
        {
            _from = from;
            _to = to;
        }

        public override bool ChangeContext
        {
            get { return false; }
        }

        public override bool Execute(DTContext dtContext, Page page)
        {
            // Without a target the selection stays where it was.
            DTGridDescriptor selection = _to ?? _from;
            if (selection == null)
            {
                return true;
            }
            dtContext.Response.Add(new UpdateResponse { Selection = selection.ToString() });
            new GetEditValueCommand(selection).Execute(dtContext, page);
            new ZoneUpdateCommand(selection, UIEnum.EditBar | UIEnum.PropertyGrid | UIEnum.RuleView).Execute(dtContext, page);
            return true;
        }
    }
}
