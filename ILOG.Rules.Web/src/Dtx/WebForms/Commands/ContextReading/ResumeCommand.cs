/*
 * Command that queues two responses, first an update that disables both undo and redo and then a
 * resume response, and reports that it does not change the context.
 */
using System.Web.UI;

namespace ILOG.Rules.Web.Dtx.WebForms.Commands.ContextReading
{
    internal class ResumeCommand : WebDTCommand
    {
        public override bool Execute(DTContext dtContext, Page page)
        {
            dtContext.Response.Add(new UpdateResponse { UndoEnabled = false, RedoEnabled = false });
            dtContext.Response.Add(new ResumeResponse());
            return true;
        }

        public override bool ChangeContext { get { return false; } }
    }
}
