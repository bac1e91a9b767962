/*
 * Replaces the document's preconditions text with the given text and adds a localized confirmation
 * message to the response; the previous text is kept so Undo can write it back.
 */
using System.Web.UI;

namespace ILOG.Rules.Web.Dtx.WebForms.Commands.ContextWriting
{
    class PreConditionsSaveCommand : WebDTCommand
    {
        private readonly string _newText;
        private string _oldText;
        
        public override bool CanUndo
        {
            get { return true; }
        }

        public PreConditionsSaveCommand(string newText)
        {
            _newText = newText;
        }

        public override bool Execute(DTContext dtContext, Page page)
        {
            // Read before the set below, otherwise the saved text would already be the new one.
            _oldText = dtContext.Document.GetPreconditionsText();
            dtContext.Document.SetPreconditionsText(_newText);

            UpdateResponse updateResponse = new UpdateResponse { Message = Localisation.PreConditionsUpdated };
            dtContext.Response.Add(updateResponse);
            
            return true;
        }

        public override void Undo(DTContext dtContext, Page page)
        {
            dtContext.Document.SetPreconditionsText(_oldText);
        }
        
        public override bool ChangeContext
        {
            get { return true; }
        }
    }
}
