/*
 * Turns a page argument into a zero-based page index, clamps it to the context's page range and
 * makes it the current page; Undo restores the page recorded by the last Execute. The argument is
 * either "user:" with a one-based number, "desc:" with a cell descriptor string, or a bare
 * zero-based number.
 */
using System.Web.UI;
using ILOG.Rules.Dtx.RuleTeamServer;

namespace ILOG.Rules.Web.Dtx.WebForms.Commands.ContextWriting
{
    class GoToPageCommand : WebDTCommand
    {
        int oldValue;
        private readonly string _argument;

        public GoToPageCommand(string argument)
        {
            _argument = argument;
        }

        public override bool Execute(DTContext dtContext, Page page)
        {
            int pageValue;
            if (_argument.StartsWith("user:"))
            {
                if (int.TryParse(_argument.Substring(5), out pageValue))
                {
                    // User numbers are one-based, so "user:3" selects index 2; text that does not
                    // parse leaves 0.
                    pageValue--;
                }
            }
            else if (_argument.StartsWith("desc:"))
            {
                string desc = _argument.Substring(5);
                DTCellDescriptor cellDesc = (DTCellDescriptor)DTGridDescriptorUtilities.GetDescriptorFromString(desc);
                // Integer division maps a row to its page: row 25 with page size 10 gives page 2.
                pageValue = cellDesc.RowIndex / dtContext.PageSize;
            }
            else if (!int.TryParse(_argument, out pageValue))
            {
                pageValue = 0;
            }

            if (pageValue < 0)
                pageValue = 0;

            if (pageValue >= dtContext.PageCount)
                pageValue = dtContext.PageCount - 1;

            // Recorded even when the page does not change, so Undo always returns to the page seen
            // by this Execute.
            this.oldValue = dtContext.CurrentPage;
            
            if (this.oldValue != pageValue)
            {
                dtContext.CurrentPage = pageValue;
            }
            return true;
        }

        public override void Undo(DTContext dtContext, Page page)
        {
            dtContext.CurrentPage = this.oldValue;
        }
        
        public override bool ChangeContext
        {
            get { return true; }
        }
    }
}
