/*
 * Replays the most recently undone command: it is popped from the redo stack, pushed back onto the
 * undo stack and executed again, while a null pop result does nothing.
 */
using ILOG.Rules.Dtx.RuleTeamServer;
using System.Web.UI;

namespace ILOG.Rules.Web.Dtx.WebForms.Commands
{
    class RedoCommand:WebDTCommand
    {
        public override bool ChangeContext
        {
            get { return true; }
        }
        public override bool CanUndo
        {
            get { return false; }
        }

        public override bool Execute(DTContext dtContext, Page page)
        {
            IWebDTCommand command = dtContext.RedoStack.Pop();
            if (command != null)
            {
                dtContext.UndoStack.Push(command);
                command.Execute(dtContext, page);
            }
            return true;
        }
    }
}
