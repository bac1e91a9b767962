/*
 * Builds an expandable status panel for one rule editor and the client script that keeps it
 * current. CreateChildControls assembles a caption with an expand/collapse image above a main
 * panel holding a left-floated status line and a right-floated save indicator. Render, which reads
 * those children, registers two startup scripts keyed by the editor reference. The first sets
 * image URLs and messages on Ilog.Constants.RuleEditorConstants and, if the client editor is
 * ready, chains a new Ilog.Utilities.RegisterStatusBar that binds the editor's refresh, completion
 * and save events to updates on this bar's panels. The second creates the client ExpandableList
 * that the caption's onclick handler toggles.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ILOG.Rules.Web.UI.WebControls.Resources;

namespace ILOG.Rules.Web.UI.WebControls
{
    internal class RuleEditorStatusBar : WebControl
    {
        /// <summary>
        /// These class names are also passed as literal strings to the client ExpandableList in
        /// Render, so changing one here means changing that string too.
        /// </summary>
        private const string CssClassExpanded = "ilog-expandableList-ListDisplayed";
        private const string CssClassColapsed = "ilog-expandableList-ListHidden";

        /// <summary>
        /// Chooses both the initial CSS class of the main panel and which arrow image is shown,
        /// here and in the client ExpandableList.
        /// </summary>
        private bool _expandOnStartup;

        private Panel _containerPanel;

        private Panel _captionPanel;
        private Panel _mainPanel;
        private Panel _shortStatusPanel;

        private Panel _saveIndicatorPanel;

        /// <summary>
        /// Name of the client-side editor variable; it is embedded unquoted in script and also
        /// prefixes the generated names _sb, _sbc and _sbRegistrarAnterior, so it must be a valid
        /// JavaScript identifier.
        /// </summary>
        private string _editorReference;

        private Image _imageCollapseExpand;

        /// <summary>
        /// Returns an empty string rather than null when the panel or its ClientID is missing.
        /// Render renames the panel, so the value depends on whether it is read before or after
        /// Render.
        /// </summary>
        internal string MainPanelIdentifier 
        { 
            get 
            {
                if (_mainPanel != null)
                    return _mainPanel.ClientID ?? "";
                return ""; 
            } 
        }

        internal string EditorClientSideIdentifier
        {
            get { return this._editorReference; }
            set { this._editorReference = value; }
        }

        /// <summary>
        /// Setting this replaces the panel created in the constructor; CreateChildControls and
        /// Render then style, fill and rename whichever panel is held at that time.
        /// </summary>
        internal Panel DisplayPanel
        {
            get { return _mainPanel;}
            set { _mainPanel = value;}
        }

        public RuleEditorStatusBar(bool expandOnStartup)
        {
            this._expandOnStartup = expandOnStartup;

            // Created in the constructor rather than in CreateChildControls so DisplayPanel and
            // MainPanelIdentifier can be used before child controls are built.
            _mainPanel = new Panel();
            _mainPanel.ID = "statusBarContainer";
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // Falls back to a new Page when the control is not yet attached to one.
            Page p = ( this.Page != null ? this.Page : new Page() );

            string javascriptButtonExpandable = this._editorReference + "_sb";
            string javascriptContainerExpandable = this._editorReference + "_sbc";
            // Gives the main panel an ID derived from the editor reference before its ClientID is
            // written into the ExpandableList script below.
            _mainPanel.ID = javascriptContainerExpandable;

            string cssClassBehaviour = "ilog-ruleEditor-statusBarImg";
            if ((p.Request.Browser.Browser ?? "").ToUpper().Equals("IE")) // IE when using plugin is not in [MSIE] but in [IE]
                cssClassBehaviour = "ilog-ruleEditor-statusBarImgIE";
            // Both this panel and the save indicator come from CreateChildControls; if it has not
            // run, the ClientID reads below throw a NullReferenceException.
            Panel shortStatusRenderPanel = this._shortStatusPanel;

            string statusBarJsInitializer = "<script type=\"text/javascript\">\n";
            statusBarJsInitializer += " Ilog.Constants.RuleEditorConstants.UrlStatusBarImageOK = '" 
                + p.ClientScript.GetWebResourceUrl(this.GetType(), "ILOG.Rules.Web.Blx.Resources.ruleEditorStatusOK.png") + "'; \n";

            // Each message is HTML-encoded and any remaining double quote becomes &quot; so the
            // text cannot end the double-quoted JavaScript literal it sits in; a null string
            // becomes empty.
            statusBarJsInitializer += " Ilog.Constants.RuleEditorConstants.MessageStatusBarOK = \"" 
                + (HttpUtility.HtmlEncode(WebStrings.RuleEditor_FeedbackOk) ?? "").Replace("\"", "&quot;") + "\"; \n";

            statusBarJsInitializer += " Ilog.Constants.RuleEditorConstants.UrlStatusBarImageKO = '" 
                + p.ClientScript.GetWebResourceUrl(this.GetType(), "ILOG.Rules.Web.Blx.Resources.ruleEditorStatusKO.png") + "'; \n";

            statusBarJsInitializer += " Ilog.Constants.RuleEditorConstants.MessageStatusBarKO = \"" 
                + (HttpUtility.HtmlEncode(WebStrings.RuleEditor_FeedbackRequestError) ?? "").Replace("\"", "&quot;") + "\"; \n";

            statusBarJsInitializer += " Ilog.Constants.RuleEditorConstants.UrlStatusBarImageLoader = '" 
                + p.ClientScript.GetWebResourceUrl(this.GetType(), "ILOG.Rules.Web.Blx.Resources.ruleEditorStatusWaiting.gif") + "'; \n";

            statusBarJsInitializer += " Ilog.Constants.RuleEditorConstants.MessageStatusBarLoader = \"" 
                + (HttpUtility.HtmlEncode(WebStrings.RuleEditor_FeedbackOngoingRequest) ?? "").Replace("\"", "&quot;") + "\"; \n";
          
            statusBarJsInitializer += " Ilog.Constants.RuleEditorConstants.UrlStatusBarImageTimeout = '" 
                + p.ClientScript.GetWebResourceUrl(this.GetType(), "ILOG.Rules.Web.Blx.Resources.ruleEditorStatusWarning.png") + "'; \n";

            statusBarJsInitializer += " Ilog.Constants.RuleEditorConstants.MessageStatusBarTimeout = \"" 
                + (HttpUtility.HtmlEncode(WebStrings.RuleEditor_FeedbackRequestTimeout) ?? "").Replace("\"", "&quot;") + "\"; \n";

            statusBarJsInitializer += " Ilog.Constants.RuleEditorConstants.UrlSaveImage = '" 
                + p.ClientScript.GetWebResourceUrl(this.GetType(), "ILOG.Rules.Web.Blx.Resources.ruleEditorSaveIndicator.png") + "'; \n";
            
            // The whole registration block runs only when the client editor variable exists and
            // its canPerformInit flag is exactly true; otherwise the script only sets the
            // constants.
            statusBarJsInitializer += " if( " + this.EditorClientSideIdentifier + " && " 
                + this.EditorClientSideIdentifier + ".canPerformInit === true ) { \n";

            // Each bar hands an editor that is not its own to the registration defined before it.
            statusBarJsInitializer += "var " + this._editorReference + "_sbRegistrarAnterior = Ilog.Utilities.RegisterStatusBar; \n";
            // The previous function is saved in a variable named after this editor, so several
            // bars on one page each keep their own link in the chain.
            statusBarJsInitializer += "Ilog.Utilities.RegisterStatusBar = function(editorRef){ \n";
            statusBarJsInitializer += "if( editorRef !== " + this._editorReference + " ){ if( " + this._editorReference
                + "_sbRegistrarAnterior ){ " + this._editorReference + "_sbRegistrarAnterior(editorRef); } return; } \n";
            // Codes passed to UpdateStatusBar are 0 success, 1 request sent, 2 timeout and 3
            // error, for both refresh and completion events; each handler catches its own
            // exceptions so a failed update does not propagate into the editor's event dispatch.
            statusBarJsInitializer += "editorRef.on('RefreshDoneSuccessfully', function(e){ try{ Ilog.Utilities.UpdateStatusBar(0, '" 
                + shortStatusRenderPanel.ClientID + "', '" + cssClassBehaviour + "', ''); } catch(ex){} }); \n";
            statusBarJsInitializer += "editorRef.on('RefreshRequestSent', function(e){ try{ Ilog.Utilities.UpdateStatusBar(1, '" 
                + shortStatusRenderPanel.ClientID + "', '" + cssClassBehaviour + "', ''); } catch(ex){} }); \n";
            statusBarJsInitializer += "editorRef.on('RefreshTimeout', function(e){ try{ Ilog.Utilities.UpdateStatusBar(2, '" 
                + shortStatusRenderPanel.ClientID + "', '" + cssClassBehaviour + "', ''); } catch(ex){} }); \n";
            statusBarJsInitializer += "editorRef.on('RefreshInError', function(e){ try{ Ilog.Utilities.UpdateStatusBar(3, '" 
                + shortStatusRenderPanel.ClientID + "', '" + cssClassBehaviour + "', ''); } catch(ex){} }); \n";

            statusBarJsInitializer += "editorRef.on('CompletionDoneSuccessfully', function(e){ try{ Ilog.Utilities.UpdateStatusBar(0, '" 
                + shortStatusRenderPanel.ClientID + "', '" + cssClassBehaviour + "', ''); } catch(ex){} }); \n";
            statusBarJsInitializer += "editorRef.on('CompletionMenuRequestSent', function(e){ try{ Ilog.Utilities.UpdateStatusBar(1, '" 
                + shortStatusRenderPanel.ClientID + "', '" + cssClassBehaviour + "', ''); } catch(ex){} }); \n";
            statusBarJsInitializer += "editorRef.on('CompletionTimeout', function(e){ try{ Ilog.Utilities.UpdateStatusBar(2, '" 
                + shortStatusRenderPanel.ClientID + "', '" + cssClassBehaviour + "', ''); } catch(ex){} }); \n";
            statusBarJsInitializer += "editorRef.on('CompletionInError', function(e){ try{ Ilog.Utilities.UpdateStatusBar(3, '" 
                + shortStatusRenderPanel.ClientID + "', '" + cssClassBehaviour + "', ''); } catch(ex){} }); \n";

            // Save events use codes 4 and 5 and are the only handlers that also pass the save
            // indicator panel's client id; the others pass an empty string.
            statusBarJsInitializer += "editorRef.on('SaveRequestSent', function(e){ try{ Ilog.Utilities.UpdateStatusBar(4, '" + shortStatusRenderPanel.ClientID + "', '" + cssClassBehaviour + "', '" + _saveIndicatorPanel.ClientID + "'); } catch(ex){} }); \n";
            statusBarJsInitializer += "editorRef.on('SaveCompletedSuccessfully', function(e){ try{ Ilog.Utilities.UpdateStatusBar(5, '" + shortStatusRenderPanel.ClientID + "', '" + cssClassBehaviour + "', '" + _saveIndicatorPanel.ClientID + "'); } catch(ex){} }); \n";

            // Closes the RegisterStatusBar function, then the canPerformInit if block.
            statusBarJsInitializer += " }; ";
            statusBarJsInitializer += " } \n";
            statusBarJsInitializer += "</script>\n";
            // The key includes the editor reference so each status bar on a page registers its own
            // script, with handlers bound to its own panels.
            p.ClientScript.RegisterStartupScript(this.GetType(), "StatusBar#" + this._editorReference, statusBarJsInitializer);

            StringBuilder expandableListInitializer = new StringBuilder("<script type=\"text/javascript\">");
            string strExpandable = "false";
            if (this._expandOnStartup)
                strExpandable = "true";

            // Declares a page-global variable named editorReference_sb; the caption's onclick
            // handler built below calls HandleClick on it, so both names must stay in step.
            expandableListInitializer.Append(" var " + javascriptButtonExpandable + " = new Ilog.ExpandableList('" + _mainPanel.ClientID + "', " + strExpandable 
                + ", 'ilog-expandableList-ListDisplayed', 'ilog-expandableList-ListHidden'); ");

            expandableListInitializer.Append("</script>");
            p.ClientScript.RegisterStartupScript(this.GetType(), "EditorStatusBarInit#" + this._editorReference, expandableListInitializer.ToString());

            // The variable names are the reverse of the resources: collapseTargetImg holds the
            // expand image, which is also what CreateChildControls shows when the list starts
            // expanded.
            string collapseTargetImg = p.ClientScript.GetWebResourceUrl(this.GetType(), "ILOG.Rules.Web.Dtx.Resources.ilog_panel_expand.gif");
            string expandTargetImg = p.ClientScript.GetWebResourceUrl(this.GetType(), "ILOG.Rules.Web.Dtx.Resources.ilog_panel_collapse.gif");

            // After HandleClick, a ProblemListCollapsed result shows the collapse image and any
            // other result the expand image; if the image element is not found the handler returns
            // early.
            string actionTriggered = " var result = " + javascriptButtonExpandable + ".HandleClick(); var expandCollapseImage = document.getElementById('"
                    + this._imageCollapseExpand.ClientID + "'); if( expandCollapseImage == null || expandCollapseImage == undefined ){ return; } " +
                    " if( result == Ilog.Constants.RuleEditorConstants.ProblemListCollapsed ){ expandCollapseImage.src = '" + expandTargetImg + "'; } else{ " +
                    "expandCollapseImage.src='" + collapseTargetImg + "'; } ";
            _captionPanel.Attributes.Add("onclick", actionTriggered);

            // RenderContents writes only the child controls, so no outer tag for this WebControl
            // itself and none of its own attributes reach the page.
            this.RenderContents(writer);
        }

        protected override void CreateChildControls()
        {
            this._containerPanel = new Panel();
            // Unit is a value type, so Width is copied once here; later changes to this control's
            // Width do not reach the container panel.
            this._containerPanel.Width = Width;
            this._containerPanel.CssClass = "ilog-problemList";

            this._captionPanel = new Panel();
            this._captionPanel.CssClass = "ilrn-paneltitlecellruleeditor";

            this._imageCollapseExpand = new Image();

            Page p = (this.Page != null ? this.Page : new Page());
            // The image chosen here is one of the pair Render's onclick handler swaps between, so
            // the starting arrow matches the starting state.
            if (this._expandOnStartup)
            {
                if (p != null) this._imageCollapseExpand.ImageUrl = p.ClientScript.GetWebResourceUrl(this.GetType(), "ILOG.Rules.Web.Dtx.Resources.ilog_panel_expand.gif");
            }
            else
            {
                if (p != null) this._imageCollapseExpand.ImageUrl = p.ClientScript.GetWebResourceUrl(this.GetType(), "ILOG.Rules.Web.Dtx.Resources.ilog_panel_collapse.gif");
            }
            this._captionPanel.Controls.Add(this._imageCollapseExpand);

            this._captionPanel.Controls.Add(new LiteralControl("<span class=\"ilog-expandableListCaption\">" 
                + HttpUtility.HtmlEncode(WebStrings.RuleEditor_StatusBarCaption) + "</span>"));

            // The starting class must agree with the expanded flag passed to the client
            // ExpandableList in Render.
            if (this._expandOnStartup)
                this._mainPanel.CssClass = CssClassExpanded;
            else
                this._mainPanel.CssClass = CssClassColapsed;

            Image statusBarPictureOk = new Image();
            statusBarPictureOk.ImageUrl = p.ClientScript.GetWebResourceUrl(this.GetType(), "ILOG.Rules.Web.Blx.Resources.ruleEditorStatusOK.png");
            if ((p.Request.Browser.Browser ?? "").ToUpper().Equals("IE")) // IE when using plugin is not in [MSIE] but in [IE]
                statusBarPictureOk.CssClass = "ilog-ruleEditor-statusBarImgIE";
            else
                statusBarPictureOk.CssClass = "ilog-ruleEditor-statusBarImg";

            // The save indicator starts empty; only the client save handlers are given its client
            // id.
            this._saveIndicatorPanel = new Panel();
            this._saveIndicatorPanel.Style.Add("float", "right");
            this._saveIndicatorPanel.Style.Add("margin-right", "3px");
            this._mainPanel.Controls.Add(this._saveIndicatorPanel);

            this._shortStatusPanel = new Panel();
            this._shortStatusPanel.Style.Add("float", "left");
            this._shortStatusPanel.Style.Add("margin-left", "3px");
            // The status line starts in the OK state, with the OK image and message, before any
            // client event updates it.
            this._shortStatusPanel.Controls.Add(statusBarPictureOk);

            this._shortStatusPanel.Controls.Add(new LiteralControl(HttpUtility.HtmlEncode(WebStrings.RuleEditor_FeedbackOk)));
            this._mainPanel.Controls.Add(this._shortStatusPanel);
          
            // Caption is added first, then the main panel, so the clickable caption renders before
            // the content it toggles.
            this._containerPanel.Controls.Add(this._captionPanel);
            this._containerPanel.Controls.Add(this._mainPanel);

            this.Controls.Add(this._containerPanel);

            // Registers the embedded Ilog.ProblemList.js resource with the page; registration is
            // by type and resource name, so several bars on one page add it once.
            if (p != null) p.ClientScript.RegisterClientScriptResource(this.GetType(), "ILOG.Rules.Web.Blx.Resources.Ilog.ProblemList.js");
        }
    }
}
