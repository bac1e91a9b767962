/*
 * Searches the parameter text of every cell in a decision table for a pattern, ignoring case under
 * the document's culture, and moves the selection to the first hit. Execute calls the static
 * Search method, then runs GoToPageCommand, ZoneUpdateCommand, SelectionChangeCommand and
 * ServerInfoCommand in turn on the same context. It stores the whole match list in the context
 * with index 0. When nothing matches, it only adds a not-found message to the response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ILOG.Rules.Dtx.RuleTeamServer;
using ILOG.Rules.Dtx;
using ILOG.Rules.Dt.Model.DataTable;
using ILOG.Rules.Dt.Model.Expression;
using ILOG.Rules.Web.Dtx.WebForms.Commands.ContextReading;
using System.Web.UI;

namespace ILOG.Rules.Web.Dtx.WebForms.Commands.ContextWriting
{
	/// <summary>
	/// This command determines the next DTGridDescriptor to select depending on a string pattern.
	/// </summary>
	class SearchCommand : WebDTCommand
	{
		private DTGridDescriptor _selection;
		private string _pattern;

		public SearchCommand(DTGridDescriptor selection, string pattern)
		{
			_selection = selection;
			// A leading "user:" prefix is stripped, so "user:price" searches for "price". The
			// pattern must not be null, since StartsWith is called on it.
			if (pattern.StartsWith("user:"))
				_pattern = pattern.Substring(5);
			else
				_pattern = pattern;
		}

		public override bool Execute(DTContext dtContext, Page page)
		{
			List<DTGridDescriptor> matches = Search(dtContext.Document, _pattern.ToLower(dtContext.Document.Culture));

			if (matches != null) {

				// If the match is on another page
				int oldCurrentPage = dtContext.CurrentPage;
				// The page switch runs first so CurrentPage can be compared before and after it;
				// the toolbar, table and pager are redrawn only when the page actually changed.
				new GoToPageCommand("desc:" + matches[0]).Execute(dtContext, page);
				int newCurrentPage = dtContext.CurrentPage;
				if (oldCurrentPage != newCurrentPage) {
					ZoneUpdateCommand zuCommand = new ZoneUpdateCommand(matches[0], UIEnum.ToolBar | UIEnum.Table | UIEnum.Pager);
					zuCommand.Execute(dtContext, page);
				}

				// The selection moves from the previous descriptor to the first match after any
				// page switch.
				SelectionChangeCommand selCommand = new SelectionChangeCommand(_selection, matches[0]);
				selCommand.Execute(dtContext, page);

				if (oldCurrentPage != newCurrentPage) {
					new ServerInfoCommand(false).Execute(dtContext, page);
				}

				// The full list is kept with index 0 pointing at the match just selected.
				dtContext.SearchMatches = matches;
				dtContext.SearchMatchIndex = 0;
			}
			else {
				dtContext.Response.Add(new UpdateResponse { Message = Localisation.TextNotFound.FormatString(_pattern) });
			}
			return true;
		}

		/// <summary>
		/// Search the whole table for every <see cref="DTGridDescriptor"/> 
		/// whose text contains the pattern.
		/// </summary>
		/// <param name="document">The document to search</param>
		/// <param name="pattern">The pattern to search, in lower case</param>
		/// <returns>The matches, or null if there are none</returns>
		static private List<DTGridDescriptor> Search(DTDocument document, string pattern)
		{
			List<DTGridDescriptor> searchResult = new List<DTGridDescriptor>();
			IlrDTCellDataTable cellDataTable = new IlrDTCellDataTable(document);
			cellDataTable.ParseModel();
			int actionSetsCount = document.ActionSets.Count;
			int definitionsCount = document.ConditionDefinitions.Count + document.ActionDefinitions.Count;
			// Rows are action sets; columns cover the condition definitions and then the action
			// definitions. A cell may be null.
			for (int lineIndex = 0; lineIndex < actionSetsCount; lineIndex++) {
				for (int columnIndex = 0; columnIndex < definitionsCount; columnIndex++) {
					IlrDTCellData cell = cellDataTable.GetCell(lineIndex, columnIndex);
					if (cell != null) {
						IlrDTExpressionInstance expressionInstance = cell.GetExpressionInstance();
						if (expressionInstance != null) {
							IList<IlrDTExpressionParameter> paramaters = expressionInstance.GetParameters();
							int expressionParametersCount = paramaters.Count;
							int arrayIndex = 0;
							foreach (IlrDTExpressionParameter param in paramaters) {
								string expressionStr = param.GetText();
								if (!String.IsNullOrEmpty(expressionStr) && expressionStr.ToLower(document.Culture).Contains(pattern)) {
									// A single parameter yields a whole-cell descriptor. Otherwise
									// the parameter's position is recorded, so the second of three
									// parameters gives arrayIndex 1.
									if (expressionParametersCount == 1)
										searchResult.Add(new DTCellDescriptor(lineIndex, columnIndex));
									else
										searchResult.Add(new DTArgumentDescriptor(lineIndex, columnIndex, arrayIndex));
								}
								// The index advances for every parameter, including empty or
								// non-matching ones, so it stays equal to the parameter's
								// position.
								arrayIndex++;
							}
						}
					}
				}
			}

			// An empty list becomes null, which is the case Execute tests for.
			if (searchResult.Count == 0)
				return null;
			else
				return searchResult;
		}

		public override bool ChangeContext
		{
			get { return true; }
		}
	}
}
