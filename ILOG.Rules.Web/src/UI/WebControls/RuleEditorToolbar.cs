/*
 * Places an empty toolbar container in the page and produces the client-side call that draws the
 * rule editor toolbar into it. CreateChildControls adds the placeholder panel; Render registers a
 * startup script that stores the panel's client id on the client editor object as
 * ToolbarContainerID. GetScriptStatement separately builds a call to
 * Ilog.Utilities.RenderRuleEditorToolbar carrying the editor variable, the two completion flags
 * and the localized tooltips serialized as JSON. It returns that text rather than registering it,
 * so its caller decides where the call runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ILOG.Rules.Web.UI.WebControls.Resources;

namespace ILOG.Rules.Web.UI.WebControls
{
    internal class RuleEditorToolbar : WebControl
    {
        private string _ruleEditorIdentifier;
        /// <summary>
        /// Inserted unquoted into script as a JavaScript expression, so it must name the client
        /// editor object exactly.
        /// </summary>
        private string _ruleEditorClientSideIdentifier;

        /// <summary>
        /// Both flags reach the client as lowercase true or false literals through
        /// GetScriptStatement.
        /// </summary>
        private bool _enableAutoCompletion;
        private bool _enableSentenceCompletion;

        private Panel _toolbarPanel;

        public string RuleEditorIdentifier
        {
            get { return this._ruleEditorIdentifier; }
            set { this._ruleEditorIdentifier = value; }
        }

        public string RuleEditorClientSideIdentifier
        {
            get { return this._ruleEditorClientSideIdentifier; }
            set { this._ruleEditorClientSideIdentifier = value; }
        }

        public RuleEditorToolbar(bool enableAutoCompletionByDefault, bool enableSentenceCompletionByDefault)
        {
            _enableAutoCompletion = enableAutoCompletionByDefault;
            _enableSentenceCompletion = enableSentenceCompletionByDefault;
        }

        protected override void CreateChildControls()
        {
            this._toolbarPanel = new Panel();
            this._toolbarPanel.CssClass = "ilog-ruleEditor-toolbarPlaceholderLayer";
            this._toolbarPanel.ID = "toolbarPlaceholderPanel";
            this.Controls.Add(this._toolbarPanel);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
        }

        /// <summary>
        /// Each entry pairs the client constant name the text is meant for with its HTML-encoded
        /// localized tooltip; the order of the Add calls fixes the order of entries in the JSON.
        /// </summary>
        private RuleEditorToolbarResources GetClientInputResources()
        {
            RuleEditorToolbarResources resources = new RuleEditorToolbarResources();
            resources.KeyValuePairs = new List<KeyValuePair<string, string>>();
            resources.KeyValuePairs.Add(new KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.ToolbarSaveTooltip", 
                HttpUtility.HtmlEncode(WebStrings.RuleEditor_ToolbarSaveRule)));
            resources.KeyValuePairs.Add(new KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.ToolbarUndoTooltip", 
                HttpUtility.HtmlEncode(WebStrings.RuleEditor_ToolbarUndo)));
            resources.KeyValuePairs.Add(new KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.ToolbarRedoTooltip",
                HttpUtility.HtmlEncode(WebStrings.RuleEditor_ToolbarRedo)));
            resources.KeyValuePairs.Add(new KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.ToolbarCutTooltip", 
                HttpUtility.HtmlEncode(WebStrings.RuleEditor_ToolbarCut)));
            resources.KeyValuePairs.Add(new KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.ToolbarCopyTooltip", 
                HttpUtility.HtmlEncode(WebStrings.RuleEditor_ToolbarCopy)));
            resources.KeyValuePairs.Add(new KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.ToolbarPasteTooltip",
                HttpUtility.HtmlEncode(WebStrings.RuleEditor_ToolbarPaste)));
            resources.KeyValuePairs.Add(new KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.ToolbarClearAllTooltip",
                HttpUtility.HtmlEncode(WebStrings.RuleEditor_ToolbarClearAll)));
            resources.KeyValuePairs.Add(new KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.ToolbarSelectAllTooltip",
                HttpUtility.HtmlEncode(WebStrings.RuleEditor_ToolbarSelectAll)));
            resources.KeyValuePairs.Add(new KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.ToolbarCompletionMenuTooltip",
                HttpUtility.HtmlEncode(WebStrings.RuleEditor_ToolbarAutoCompletion)));
            resources.KeyValuePairs.Add(new KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.ToolbarSentenceCompletionTooltip",
                HttpUtility.HtmlEncode(WebStrings.RuleEditor_ToolbarSentenceCompletion)));
            return resources;
        }

        internal string GetScriptStatement()
        {
            DataContractJsonSerializer serializerJson = new DataContractJsonSerializer(typeof(RuleEditorToolbarResources));
            string resourcesSerialization = "";

            RuleEditorToolbarResources resources = GetClientInputResources();
            // The serializer leaves the stream positioned at its end, so Position is reset to 0
            // before ReadToEnd; without that the read would return an empty string.
            using (MemoryStream serializationStream = new MemoryStream())
            {
                serializerJson.WriteObject(serializationStream, resources);
                StreamReader sr = new StreamReader(serializationStream);
                serializationStream.Position = 0;
                resourcesSerialization = sr.ReadToEnd() ?? "";
            }

            // bool.ToString gives True or False, hence ToLower for JavaScript. The JSON sits
            // inside a single-quoted literal, so every apostrophe in it is replaced by &splquot;
            // to keep that literal closed. The second argument is always false.
            string resultRenderCall = " Ilog.Utilities.RenderRuleEditorToolbar(" + this.RuleEditorClientSideIdentifier + ", false, " 
                + _enableAutoCompletion.ToString().ToLower() + ", " + _enableSentenceCompletion.ToString().ToLower() + ", '"
                + resourcesSerialization.Replace("'", "&splquot;") + "'); ";
            return resultRenderCall;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            Page p = (this.Page != null ? this.Page : new Page());
            this.EnsureChildControls();

            // Runs at startup so the client editor object already exists; _toolbarPanel comes from
            // CreateChildControls, so child controls are ensured first.
            string scriptForId = "<script type=\"text/javascript\"> "
                + this.RuleEditorClientSideIdentifier + ".ToolbarContainerID = '" + this._toolbarPanel.ClientID + "'; </script>";
            // Keyed by this control's ClientID, so each toolbar registers its own association
            // script once per page.
            p.ClientScript.RegisterStartupScript(this.GetType(), "EditorAssociateToolbar#" + this.ClientID, scriptForId);

            // Only the child placeholder panel is written; RenderContents skips this control's own
            // outer tag and attributes.
            this.RenderContents(writer);
        }
    }
}
