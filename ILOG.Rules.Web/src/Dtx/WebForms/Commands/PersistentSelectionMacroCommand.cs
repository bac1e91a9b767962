using System.Web.UI;

namespace ILOG.Rules.Web.Dtx.WebForms.Commands
{
    /// <summary>
    /// A macro command after which the client selection is restored: its children redraw zones
    /// that hold the selection, so the selection the page had is sent back once they have run,
    /// and again after an undo.
    /// </summary>
    class PersistentSelectionMacroCommand : MacroCommand
    {
        private readonly string _currentSelection;

        public PersistentSelectionMacroCommand(string currentSelection)
        {
            _currentSelection = currentSelection;
        }

        public override bool Execute(DTContext dtContext, Page page)
        {
            bool executed = base.Execute(dtContext, page);
            SendSelection(dtContext);
            return executed;
        }

        public override void Undo(DTContext dtContext, Page page)
        {
            base.Undo(dtContext, page);
            SendSelection(dtContext);
        }

        private void SendSelection(DTContext dtContext)
        {
            // "-1" is the client's empty selection, which needs no restoring.
            if (!string.IsNullOrEmpty(_currentSelection) && _currentSelection != "-1")
            {
                dtContext.Response.Add(new UpdateResponse { Selection = _currentSelection });
            }
        }
    }
}
