/*
 * Steps the search back one match. When the context holds a match list, it moves the stored match
 * index down by one, wrapping to the last match with a notice, then pages to that match and
 * selects it. With no match list and a non-empty pattern it runs a full SearchCommand instead;
 * with neither, it does nothing.
 */
using System.Web.UI;
using ILOG.Rules.Dtx.RuleTeamServer;
using ILOG.Rules.Web.Dtx.WebForms.Commands.ContextReading;

namespace ILOG.Rules.Web.Dtx.WebForms.Commands.ContextWriting
{
    class SearchPreviousCommand : WebDTCommand
    {
        private DTGridDescriptor _selection;
        private string _pattern;
        public SearchPreviousCommand(DTGridDescriptor selection, string pattern)
        {
            _selection = selection;
            _pattern = pattern;
        }

        public override bool Execute(DTContext dtContext, Page page)
        {
            if (dtContext.SearchMatches != null)
            {
                DTGridDescriptor next;
                // Wrap example: index 0 with five matches gives -1, so the last match, index 4, is
                // chosen and SearchResetEnd is reported.
                int index = dtContext.SearchMatchIndex - 1;
                if (index >= 0)
                {
                    next = dtContext.SearchMatches[index];
                }
                else
                {
                    index = dtContext.SearchMatches.Count - 1;
                    next = dtContext.SearchMatches[index];
                    dtContext.Response.Add(new UpdateResponse() { Message = Localisation.SearchResetEnd });
                }
                dtContext.SearchMatchIndex = index;
                var beforePage = dtContext.CurrentPage;
                // The descriptor's string form is passed with the "desc:" prefix so that
                // GoToPageCommand parses it and moves to the page holding the match.
                new GoToPageCommand("desc:" + next).Execute(dtContext, page);
                var afterPage = dtContext.CurrentPage;

                // The table, pager and toolbar are redrawn, and server info is sent, only when the
                // page actually changed; the redraw comes before the selection change.
                if (beforePage != afterPage)
                {
                    new ZoneUpdateCommand(_selection, UIEnum.Table | UIEnum.Pager | UIEnum.ToolBar).Execute(dtContext, page);
                }
                new SelectionChangeCommand(_selection, next).Execute(dtContext, page);
                if (beforePage != afterPage)
                {
                    new ServerInfoCommand(false).Execute(dtContext, page);
                }
            }
            else if (!string.IsNullOrEmpty(_pattern))
            {
                SearchCommand search = new SearchCommand(_selection, _pattern);
                search.Execute(dtContext, page);
            }
            return true;
        }

        public override bool ChangeContext
        {
            get { return true; }
        }
    }
}
