namespace ILOG.Rules.Web.UI.WebControls
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    using ILOG.Rules.Web;
    using ILOG.Rules.Web.UI.WebControls.Resources;
    using ILOG.Rules.Brl;
 
    /// <summary>
    /// This problem list is used in the RuleEditor and RuleAuthoring.
    /// This list is an HTML table.
    /// </summary>
    class RuleEditorProblemList : WebControl
    {
        #region Private variable(s)

        /// <summary>
        /// Style of the panel, when displayed.
        /// </summary>
        private const string CssClassExpanded = "ilog-expandableList-ListDisplayed";

        /// <summary>
        /// Style of the panel, when hidden.
        /// </summary>
        private const string CssClassColapsed = "ilog-expandableList-ListHidden";

        /// <summary>
        /// Severity value of a marker that is an error (other values are displayed as warnings).
        /// </summary>
        private const int SeverityError = 2;

        /// <summary>
        /// Panel containing all others.
        /// </summary>
        private Panel _containerPanel;

        /// <summary>
        /// Panel containing the problem list caption.
        /// </summary>
        private Panel _captionPanel;

        /// <summary>
        /// Panel containing the problem list itself.
        /// </summary>
        private Panel _errorsPanel;

        /// <summary>
        /// Client identifier of the panel containing the error list, or an empty string
        /// when this panel has not been created.
        /// </summary>
        internal string ErrorsPanelIdentifier
        {
            // Returns an empty string rather than null so callers can concatenate it into client
            // script before the panel exists.
            get
            {
                if (_errorsPanel != null)
                    return _errorsPanel.ClientID ?? "";
                else
                    return "";
            }
        }

        /// <summary>
        /// Unique identifier for the editor. Set by the RuleEditor class.
        /// </summary>
        private string _editorReference;

        internal string EditorReference
        {
            get { return _editorReference; }
            set { _editorReference = value; }
        }

		/// <summary>
		/// Message labels whose onclick still holds the "$0$" placeholder; Render substitutes the
		/// editor reference once it is known, since it may be set after child controls are built.
		/// </summary>
		private System.Collections.Generic.List<Label> _linksToOffset = new System.Collections.Generic.List<Label>();

        /// <summary>
        /// Should the error list be displayed on startup? Otherwise it will be hidden.
        /// </summary>
        private bool _displayErrorListOnStartup;

        /// <summary>
        /// This image is used to display wethet the error list is visible or nor.
        /// This is either a "+" or a "-" image that triggers showing/hiding of the
        /// panel containing the error messages.
        /// </summary>
        private Image _imageCollapseExpand;

        /// <summary>
        /// Current errors to be displayed in the error panel.
        /// </summary>
        private IlrBRLMarker[] _errors;

        /// <summary>
        /// Current text of the editor. This is used to compute the text position in the editor
        /// using links in the error list located on the left.
        /// </summary>
        private String _rulePlainText;
        
        /// <summary>
        /// When creating child controls, this page object will be used.
        /// </summary>
        private Page _page;

        #endregion
        #region Public constructor(s)

        /// <summary>
        /// Constructor for the RuleEditor Problem List. 
        /// </summary>
        /// <param name="displayErrorListOnStartup">Is the error list displayed on startup?</param>
        /// <param name="errors">Current errors in the rule editor.</param>
        /// <param name="rulePlainText">Plain text content of the rule editor (used to compute offsets when
        /// displaying the list of errors in the problem list).</param>
        public RuleEditorProblemList(bool displayErrorListOnStartup, IlrBRLMarker[] errors, String rulePlainText)
            : base()
        {
            // The markers and text are only read when child controls are created, so changing them
            // afterwards has no effect on an already built list.
            this._displayErrorListOnStartup = displayErrorListOnStartup;
            this._errors = errors;
            this._rulePlainText = rulePlainText;
        }

        #endregion
        #region Protected virtual method(s)

        /// <summary>
        /// Pre-rendering override.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
        }
        
        /// <summary>
        /// Rendering override.
        /// </summary>
        /// <param name="writer">HttpTextWriter to display the HTML.</param>
		protected override void Render( HtmlTextWriter writer )
		{
			// Falls back to a new Page so the script and image URL calls below still have a
			// ClientScript to use when the control has no page.
			Page page = base.Page ?? new Page();
			{
				if ( page != null )
				{
					StringBuilder scriptBuilder = new StringBuilder( @"<script type=""text/javascript"">" );

					string panelVariableName = _editorReference + "_pl";
					
					//Identifier of the problem list is built like '<editorName>_pl_el'
					string errorsCompName = _editorReference + "_pl_el";
					// The ID is assigned here, after child creation, so the panel's ClientID
					// follows the '<editorName>_pl_el' pattern that the client script looks up.
					_errorsPanel.ID = errorsCompName;

					foreach (Label linkLabel in _linksToOffset)
					{
						String clickAttribute = (String)linkLabel.Attributes["onclick"];
						// Labels built while EditorReference was null still contain "$0$"; labels
						// already substituted are left unchanged by this Replace.
						clickAttribute = clickAttribute.Replace("$0$", this._editorReference);
						linkLabel.Attributes["onclick"] = clickAttribute;
					}
				
					string displayListValue = "false";
					if (this._displayErrorListOnStartup)
						displayListValue = "true";

					scriptBuilder.Append( " var " + panelVariableName + " = new Ilog.ExpandableList('" + _errorsPanel.ClientID + "', "
						+ displayListValue + ", '" + CssClassExpanded + "', '" + CssClassColapsed + "'); " );

					// The guard keeps the script from assigning pbListContainerField when the
					// editor object is not defined on the client.
					scriptBuilder.Append( " if( " + this.EditorReference + " ) { "
						+ this.EditorReference + ".pbListContainerField = document.getElementById('" + _errorsPanel.ClientID + @"'); } " );
					scriptBuilder.Append( "</script>" ); 

					// The key includes the editor reference so several editors on one page each
					// register their own startup script.
					page.ClientScript.RegisterStartupScript( GetType(), "EditorPbListInit#" + _editorReference, scriptBuilder.ToString() );

					string imageExpand = page.ClientScript.GetWebResourceUrl( GetType(), "ILOG.Rules.Web.Dtx.Resources.ilog_panel_expand.gif" );
					string imageCollapse = page.ClientScript.GetWebResourceUrl( GetType(), "ILOG.Rules.Web.Dtx.Resources.ilog_panel_collapse.gif" );

					// The handler swaps the icon to match the state returned by HandleClick, so
					// the icon shown at startup must agree with _displayErrorListOnStartup.
					string triggerScript = @" var result = " + panelVariableName + ".HandleClick();"
						+ @" var expandCollapseImage = document.getElementById('" + this._imageCollapseExpand.ClientID + @"');"
						+ @" if( expandCollapseImage == null || expandCollapseImage == undefined ){ return; } "
						+ @" if( result == Ilog.Constants.RuleEditorConstants.ProblemListCollapsed ){ " +
						"expandCollapseImage.src = '" + imageCollapse + @"'; } else{ expandCollapseImage.src='" + imageExpand + @"'; } ";

					_captionPanel.Attributes.Add( "onclick", triggerScript );
				}
			}
			RenderContents( writer );
		}

		/// <summary>
		/// Creation of HTML components.
		/// </summary>
		protected override void CreateChildControls()
		{
			try
			{
				_containerPanel = new Panel();
				_containerPanel.Width = base.Width;
				_containerPanel.CssClass = "ilog-problemList";

				_captionPanel = new Panel();
				_captionPanel.CssClass = "ilrn-paneltitlecellruleeditor";

				_imageCollapseExpand = new Image();

				// RenderErrorListAsString supplies _page when the control is not in a page tree;
				// without either, images and scripts are skipped.
				Page page = this.Page != null ? this.Page : this._page;

				if ( _displayErrorListOnStartup )
				{
					if ( page != null )
						_imageCollapseExpand.ImageUrl = page.ClientScript.GetWebResourceUrl( GetType(), "ILOG.Rules.Web.Dtx.Resources.ilog_panel_expand.gif" );
				}
				else
				{
					if ( page != null )
						_imageCollapseExpand.ImageUrl = page.ClientScript.GetWebResourceUrl( GetType(), "ILOG.Rules.Web.Dtx.Resources.ilog_panel_collapse.gif" );
				}

				_captionPanel.Controls.Add( _imageCollapseExpand );
				_captionPanel.Controls.Add( new LiteralControl( @"<span class=""ilog-expandableListCaption"">"
					+ HttpUtility.HtmlEncode( WebStrings.RuleEditor_ProblemListCaption ) + "</span>" ) );

				_errorsPanel = new Panel();

				if ( this._displayErrorListOnStartup )
					_errorsPanel.CssClass = CssClassExpanded;
				else
					_errorsPanel.CssClass = CssClassColapsed;

				// A null and an empty marker array are treated alike and show the localized "no
				// error" text instead of a table.
				if ( _errors == null || _errors.Length == 0 )
				{
					Label noErrorLabel = new Label();
					noErrorLabel.Text = WebStrings.RuleEditor_ProblemListNoError;
					Panel noErrorPanel = new Panel();
					noErrorPanel.CssClass = "ilog-problemList-NoError";
					noErrorPanel.Controls.Add( noErrorLabel );
					_errorsPanel.Controls.Add( noErrorPanel );
				}
				else
				{
					Table problemListTable = new Table();
					problemListTable.CellPadding = 0;
					problemListTable.CellSpacing = 0;

					problemListTable.CssClass = "ilog-problemListTable";

					foreach ( IlrBRLMarker err in _errors )
					{
						TableRow row = new TableRow();
						row.CssClass = "ilog-problemListTableRow";
						
						TableCell iconCell = new TableCell();
						iconCell.CssClass = "ilog-problemListTableCell1";

						Image img = null;
						if( page != null ){
							// Only severity 2 gets the error icon; every other severity value is
							// shown as a warning.
							if (err.GetSeverity() == SeverityError)
							{
								img = RuleEditor.GetImageError(page);
							}
							else
							{
								img = RuleEditor.GetImageWarning(page);
							}
						}

						if( img != null )
							img.CssClass = "ilog-problemListErrorIcon";
						
						iconCell.HorizontalAlign = HorizontalAlign.Center;
						iconCell.VerticalAlign = VerticalAlign.Middle;

						// Text before the marker is used to derive line and column; an offset
						// larger than the text length throws here.
						String before = _rulePlainText.Substring(0, err.GetOffset());
						
						string newLineChar = "\n";
						string tabChar = "\t";
						
						// Line number is the count of "\n" before the offset, zero-based; e.g.
						// "a\nbc" with offset 3 gives 1 newline, shown as line 2.
						int nbLines = System.Text.RegularExpressions.Regex.Matches(before, newLineChar, System.Text.RegularExpressions.RegexOptions.IgnoreCase).Count;
						
						int errorOffsetInLine = err.GetOffset();
						
						int lastIdxOfLine = before.LastIndexOf(newLineChar);
						if ( lastIdxOfLine >= 0 ) {
							// Column is counted from the character after the last newline; for the
							// example above, 3 - 1 - 1 = 1. On the first line the raw offset is
							// used.
							errorOffsetInLine = err.GetOffset() - lastIdxOfLine - 1;
							
							try {
								String currentLine = before.Substring(lastIdxOfLine);
								int nbTabsInCurrentLine = System.Text.RegularExpressions.Regex.Matches(currentLine, tabChar, System.Text.RegularExpressions.RegexOptions.IgnoreCase).Count;
							} catch {}
						}	
						
						int correctedOffset = err.GetOffset();
						if ( before.IndexOf( tabChar ) >= 0 )
						{
							int nbTabs = System.Text.RegularExpressions.Regex.Matches(before, tabChar, System.Text.RegularExpressions.RegexOptions.IgnoreCase).Count;
							// Each tab before the offset adds 2 to the offset passed to
							// GoToErrorOffset; e.g. offset 10 with 3 tabs becomes 16. Line and
							// column shown above are not adjusted.
							correctedOffset = correctedOffset + (nbTabs * 2);
						}

						Label locationLink = new Label();
						// The format string receives the one-based line and the zero-based column.
						locationLink.Text = string.Format( WebStrings.RuleEditor_ProblemListLinkToOffset, nbLines+1, errorOffsetInLine);
						locationLink.CssClass = "ilog-problemListErrorOffset";

						if( img != null )
							iconCell.Controls.Add( img );

						if( locationLink != null )
							iconCell.Controls.Add( locationLink );

						row.Cells.Add( iconCell );

						TableCell linkCell = new TableCell();
						linkCell.CssClass = "ilog-problemListTableCell2";

						Label msgLink = new Label();
						msgLink.CssClass = "ilog-problemListLinkToOffset";

						msgLink.Text = HttpUtility.HtmlEncode( err.GetMessage() );
						// "$0$" stands for the client editor variable; it is replaced now if
						// known, otherwise in Render. Setting returnValue stops the click's
						// default action.
						String scriptClickAction = " $0$.GoToErrorOffset(" + correctedOffset + ", " + err.GetLength() + @"); event.returnValue = false; ";
						
						
						if(EditorReference != null)
							scriptClickAction = scriptClickAction.Replace( "$0$", EditorReference );

						msgLink.Attributes.Add( "onclick", scriptClickAction );
						_linksToOffset.Add( msgLink );
						
						linkCell.Controls.Add( msgLink );
						row.Cells.Add( linkCell );

						problemListTable.Rows.Add( row );
					}

					_errorsPanel.Controls.Add( problemListTable );
				}

				// Caption is added before the error panel, so it renders above the list.
				_containerPanel.Controls.Add( _captionPanel );
				_containerPanel.Controls.Add( _errorsPanel );
				this.Controls.Add( _containerPanel );

				if( page != null )
					page.ClientScript.RegisterClientScriptResource( GetType(), "ILOG.Rules.Web.Blx.Resources.Ilog.ProblemList.js" );
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// Rendering of the problem list as an HTML string. Useful when rendering the page and error messages
		/// are not hard coded in the page.
		/// </summary>
		/// <param name="page">Page that will contain the problem list. If not specified, the default page containing
		/// this component's resource (such as the GIF and Javascript) will be used.</param>
		/// <returns></returns>
		internal string RenderErrorListAsString(Page page)
		{
			// Children are created once; a page passed after they exist is ignored.
			if (!ChildControlsCreated)
			{
				this._page = page;
				CreateChildControls();
			}
			StringBuilder sb = new StringBuilder();
			foreach ( Control ctl in _errorsPanel.Controls ) {
				string errMessage = Utilities.RenderControlToString( ctl );
				sb.Append( errMessage );
			}
			
			// Newlines, carriage returns and tabs are stripped so the markup can be embedded as a
			// single-line string, which also removes those characters from message text.
			String errorsMsg = sb.ToString().Replace( "\n", "" ).Replace( "\r", "" ).Replace( "\t", "" );
			
			return errorsMsg;
		}

		#endregion
    }
}
