using System.Web.UI;
using ILOG.Rules.Dtx.RuleTeamServer;
using ILOG.Rules.Web.Dtx.WebForms.Commands.ContextReading;

namespace ILOG.Rules.Web.Dtx.WebForms.Commands.ContextWriting
{
    /// <summary>
    /// Steps forward through the matches of the last search, the counterpart of
    /// SearchPreviousCommand.
    /// </summary>
    class SearchNextCommand : WebDTCommand
    {
        private DTGridDescriptor _selection;
        private string _pattern;

        public SearchNextCommand(DTGridDescriptor selection, string pattern)
        {
            _selection = selection;
            _pattern = pattern;
        }

        public override bool Execute(DTContext dtContext, Page page)
        {
            // Once a search has run, this steps on through the stored matches. Otherwise it starts
            // a fresh search with the pattern, or does nothing when the pattern is empty.
            if (dtContext.SearchMatches != null)
            {
                int index = dtContext.SearchMatchIndex + 1;
                if (index >= dtContext.SearchMatches.Count)
                {
                    // Stepping past the last match wraps to the first one and tells the user.
                    index = 0;
                    dtContext.Response.Add(new UpdateResponse() { Message = Localisation.SearchResetEnd });
                }
                DTGridDescriptor next = dtContext.SearchMatches[index];
                dtContext.SearchMatchIndex = index;
                var beforePage = dtContext.CurrentPage;
                new GoToPageCommand("desc:" + next).Execute(dtContext, page);
                var afterPage = dtContext.CurrentPage;

                // As in SearchPreviousCommand: redraw only when the match lies on another page,
                // then select it, then send the server info.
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
