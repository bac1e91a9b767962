/*
 * Undoes the most recent command: it pops that command from the context's undo stack, pushes it
 * onto the redo stack and calls its Undo. An empty stack or a null entry changes nothing.
 */
using System.Web.UI;
using ILOG.J2CsMapping.Collections;

namespace ILOG.Rules.Web.Dtx.WebForms.Commands
{
    class UndoCommand : WebDTCommand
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
            if (dtContext.UndoStack.Count > 0)
            {
                IWebDTCommand cmd = dtContext.UndoStack.Pop();
                if (cmd != null)
                {
                    dtContext.RedoStack.Push(cmd);
                    cmd.Undo(dtContext, page);

                }
            }
            return true;
        }
    }
}
