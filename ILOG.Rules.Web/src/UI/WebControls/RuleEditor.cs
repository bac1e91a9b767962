using System;
using System.IO;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Resources;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.Compilation;
using System.Web.Configuration;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using ILOG.Rules.Brl;
using ILOG.Rules.Brl.Web;
using ILOG.Rules.Parser;
using ILOG.Rules.Brl.Parsing;
using ILOG.Rules.Brl.Brldf;
using ILOG.Rules.Xml;
using ILOG.J2CsMapping.Collections;
using ILOG.Rules.BusinessModel;
using ILOG.Rules.Model;
using ILOG.Rules.Web.Blx.WebForms;
using ILOG.Rules.Web.Dtx.WebForms;
using ILOG.Rules.Web.UI.WebControls.Resources;
using ILOG.Rules.Blx.Forms;

namespace ILOG.Rules.Web.UI.WebControls
{
    /// <summary>
    /// 
    /// <para>Provides an editor for Business Action Language (BAL).</para>
    /// <para>Allows a user to create and edit BAL rules.</para>
    /// <para>See <see href="Overview/RuleEditorCSharp">"Setting up the rule editor in an ASP .NET page : Microsoft C# sample"</see> for concrete examples of a RuleEditor usage.</para>
    /// 
    /// </summary>
	[
      DefaultProperty("DataSourceID"),
      ToolboxData("<{0}:RuleEditor runat='server'></{0}:RuleEditor>"),
      System.Drawing.ToolboxBitmap(typeof(RuleEditor), "Resources.RuleEditor.bmp"),
      Designer(typeof(RuleDesigner)),
      AspNetHostingPermission(SecurityAction.LinkDemand, Level=AspNetHostingPermissionLevel.Minimal),
      AspNetHostingPermission(SecurityAction.InheritanceDemand, Level=AspNetHostingPermissionLevel.Minimal),
    ]
	public class RuleEditor : DataBoundControl, INamingContainer, ICallbackEventHandler
	{
		#region ASP.NET Server events exposure
        /// <summary>
        /// Raised in CreateChildControls just before the rule body is parsed, with fresh args on
        /// each build. If a handler sets ParserConfiguration on the args, that configuration
        /// replaces the default one, both in the cached data context and in the parse call itself.
        /// </summary>
        internal event System.EventHandler<QueryParserConfigurationEventArgs> QueryParserConfiguration;
        /// <summary>
        /// If a handler sets BRLParserInput, that input is used instead of the default one built
        /// from the rule text, the culture and the parser's definition. Category filtering is then
        /// applied only if the supplied input is an IlrBRLMutableParserInput.
        /// </summary>
        internal event System.EventHandler<QueryBRLParserInputEventArgs> QueryBRLParserInput;
        /// <summary>
        /// Raised after the two other query events, on the same build and with newly created args
        /// each time.
        /// </summary>
        internal event System.EventHandler<QueryPredictionConfigurationEventArgs> QueryPredictionConfiguration;
        
        /// <summary>
        /// 
        /// This event was to be thrown when a document is successfully loaded.
        /// </summary>
		[
		Obsolete("This member will be removed from future versions. Document updates are managed through Ajax, no more server events"),
		EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false)
		]
		public event EventHandler DocumentLoaded;

        /// <summary>
        /// 
        /// This event was to be thrown when a document is successfully saved.
        /// </summary>
		[
		Obsolete("This member will be removed from future versions. Document updates are managed through Ajax, no more server events"),
		EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false)
		]
		public event EventHandler DocumentSaved;

        /// <summary>
        /// 
        /// This event was to be thrown when a document is modified.
        /// </summary>
		[
		Obsolete("This member will be removed from future versions. Document updates are managed through Ajax, no more server events"),
		EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false)
		]
		public event EventHandler DocumentModified;
		#endregion

		#region --- Public properties ---

        /// <summary>
        /// 
        /// <para>Gets or sets whether auto completion is enabled at startup.</para>
        /// <para>Auto completion applied to vocabulary.</para>
        /// 
        /// </summary>
        /// <value>a boolean indicating if auto completion is activated at startup</value>
        [
	    LocalizedDisplayName("RuleEditor_EnableAutoCompletionOnStartupDisplayName"),
        LocalizedDescription("RuleEditor_EnableAutoCompletionOnStartupDescription"),
        LocalizedCategory("Completion"),
	    Browsable(true),
	    DefaultValue(true)
	    ]
		public bool EnableAutoCompletionOnStartup
		{			
			get
			{
				// Read when the toolbar is constructed and again in Render as
				// AutoCompletionEnabledAtStartup in the client arguments, so a change made after
				// Render has no effect on the page being sent.
				return _enableAutoCompletionOnStartup;
			}
			set
			{
				_enableAutoCompletionOnStartup = value;
			}
		}
        
        /// <summary>
        /// 
        /// <para>Gets or sets whether sentence suggestions are enabled.</para>
        /// <para>Sentence suggestions applied to business action language.</para>
        /// 
        /// </summary>
        /// <value>a boolean indicating if sentence auto completion is activated at startup</value>
        [
	    LocalizedDisplayName("RuleEditor_EnableSentenceCompletionOnStartupDisplayName"),
        LocalizedDescription("RuleEditor_EnableSentenceCompletionOnStartupDescription"),
        LocalizedCategory("Completion"),
	    Browsable(true),
	    DefaultValue(true)
		]
		public bool EnableSentenceCompletionOnStartup
		{			
			get
			{
				// Feeds both the toolbar constructor and UseSentenceCompletion in the serialized
				// client arguments, so the toolbar state and the client editor start out in
				// agreement.
				return _useSentenceCompletion;
			}
			set
			{
				_useSentenceCompletion = value;
			}
		}
      
        /// <summary>
        /// 
        /// Gets or sets whether the problem list is to be displayed under the rule editor.
        /// </summary>
        /// <value>a boolean indicating whether the problem list is to be displayed or not </value>
        [
		LocalizedDisplayName("RuleEditor_DisplayProblemListDisplayName"),
		LocalizedDescription("RuleEditor_DisplayProblemListDescription"),
        LocalizedCategory("Panel"),
		Browsable(true),
		DefaultValue(true)
		]
		public bool DisplayProblemList
		{
			get
			{
				// Checked only when the stand-alone layout is built. In decision-table mode the
				// problem list control is still created, but it is not added to the control tree.
				return _displayProblemList;
			}
			set
			{
				_displayProblemList = value;
			}
		}

        /// <summary>
        /// Gets or sets the height of editor's frame.
        /// </summary>
        /// <value>Height of editor's frame.</value>
		[
		LocalizedDisplayName("RuleEditor_HeightDisplayName"),
		LocalizedDescription("RuleEditor_HeightDescription"),
        LocalizedCategory("Style")
		]
		public override Unit Height
		{
			get
			{
				// When the height is empty at child control creation, CreateChildControls sets it
				// to 350 pixels (_defaultTextBufferHeight). The stand-alone editor frame then
				// takes that height.
				return base.Height;
			}
			set
			{
				base.Height = value;
			}
		}

        /// <summary>
        /// Gets or sets the width of editor's frame.
        /// </summary>
        /// <value>Width of editor's frame.</value>
		[
		LocalizedDisplayName("RuleEditor_WidthDisplayName"),
		LocalizedDescription("RuleEditor_WidthDescription"),
        LocalizedCategory("Style")
		]
		public override Unit Width
		{
			get
			{
				// When the width is empty, CreateChildControls sets it to 700 pixels. That width
				// is copied to the editor frame and the problem list, and is written into the
				// container's inline style.
				return base.Width;
			}
			set
			{
				base.Width = value;
			}
		}

		/// <summary>
		/// Category filtering in CreateChildControls takes its set from the rule artifact's
		/// "Categories" property, through _categories, and not from this property.
		/// </summary>
		[
		Obsolete("This member will be removed from future versions. Now the editor is IntelliRule-based, so that there is no need for category filtering"),
		LocalizedDisplayName("RuleEditor_CategoryDisplayName"),
		LocalizedDescription("RuleEditor_CategoryDescription"),
		LocalizedCategory("Style"),
		Browsable(false)
		]
		public string Category { get; set; }

		[
		Obsolete("This member will be removed from future versions. Now the editor is IntelliRule-based, so that there is no need for category filtering"),
		LocalizedDisplayName("RuleEditor_ShowCategoryChoicesDisplayName"),
		LocalizedDescription("RuleEditor_ShowCategoryChoicesDescription"),
		Browsable(true)
		]
		public bool? ShowCategoryChoices { get; set; }

		[
		EditorBrowsable(EditorBrowsableState.Never),
		Obsolete("This member will be removed from future versions. Now the editor is IntelliRule-based, which makes this member useless"),
		Browsable(false)
		]
		public bool RenderExpanders { get; set; }
		
		[
		EditorBrowsable(EditorBrowsableState.Never),
		Obsolete("This member will be removed from future versions. Now the editor is IntelliRule-based, which makes this member useless"),
		Browsable(false)
		]
		public bool RenderDefinition { get; set; }
		
		[
		Obsolete("This member will be removed from future versions. Now the editor is IntelliRule-based, which makes this member useless"),
		EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false)
		]
		public bool EditMode { get; set; }

		[
		Obsolete("This member will be removed from future versions. Now the editor is IntelliRule-based, which makes this member useless"),
		EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false)
		]
		public bool MarkupVisible { get; set; }

		/// <summary>
		/// Each of these style getters returns null. The visible styling comes from the CSS classes
		/// assigned to the child panels, such as ilog-ruleEditor-editorContainer and
		/// ilog-ruleEditor-toolbarLayer, and from the embedded RuleEditor.css.
		/// </summary>
		[
		Obsolete("This member will be removed from future versions. Please consider overriding CSS classes instead"),
		LocalizedDisplayName("RuleEditor_ExpanderStyleDisplayName"),
		LocalizedDescription("RuleEditor_ExpanderStyleDescription"),
		Browsable(true),
        LocalizedCategory("Style")
		]
		public Style ExpanderStyle { get { return null; } }

		[
		Obsolete("This member will be removed from future versions. Please consider overriding CSS classes instead"),
		LocalizedDisplayName("RuleEditor_SectionExpanderStyleDisplayName"),
		LocalizedDescription("RuleEditor_SectionExpanderStyleDescription"),
		Browsable(true),
        LocalizedCategory("Style")
		]
		public Style SectionExpanderStyle { get { return null; } }

		[
		Obsolete("This member will be removed from future versions. Please consider overriding CSS classes instead"),
		LocalizedDisplayName("RuleEditor_SectionStyleDisplayName"),
		LocalizedDescription("RuleEditor_SectionStyleDescription"),
		Browsable(true),
        LocalizedCategory("Style")
		]
		public Style SectionStyle { get { return null; } }

		[
		Obsolete("This member will be removed from future versions. Please consider overriding CSS classes instead"),
		LocalizedDisplayName("RuleEditor_PlaceholderStyleDisplayName"),
		LocalizedDescription("RuleEditor_PlaceholderStyleDescription"),
		Browsable(true),
        LocalizedCategory("Style")
		]
		public Style PlaceholderStyle { get { return null; } }

		[
		Obsolete("This member will be removed from future versions. Please consider overriding CSS classes instead"),
		LocalizedDisplayName("RuleEditor_ValueStyleDisplayName"),
		LocalizedDescription("RuleEditor_ValueStyleDescription"),
		Browsable(true),
        LocalizedCategory("Style")
		]
		public Style ValueStyle { get { return null; } }

		[
		Obsolete("This member will be removed from future versions. Please consider overriding CSS classes instead"),
		LocalizedDisplayName("RuleEditor_VariableStyleDisplayName"),
		LocalizedDescription("RuleEditor_VariableStyleDescription"),
		Browsable(true),
        LocalizedCategory("Style")
		]
		public Style VariableStyle { get { return null; } }

		[
		Obsolete("This member will be removed from future versions. Please consider overriding CSS classes instead"),
		LocalizedDisplayName("RuleEditor_MarkupStyleDisplayName"),
		LocalizedDescription("RuleEditor_MarkupStyleDescription"),
		Browsable(true),
        LocalizedCategory("Style")
		]
		public Style MarkupStyle { get { return null; } }

		[
		Obsolete("This member will be removed from future versions. Please consider overriding CSS classes instead"),
		LocalizedDisplayName("RuleEditor_ErrorStyleDisplayName"),
		LocalizedDescription("RuleEditor_ErrorStyleDescription"),
		Browsable(true),
        LocalizedCategory("Style")
		]
		public Style ErrorStyle { get { return null; } }

		[
		Obsolete("This member will be removed from future versions. Please consider overriding CSS classes instead"),
		LocalizedDisplayName("RuleEditor_WarningStyleDisplayName"),
		LocalizedDescription("RuleEditor_WarningStyleDescription"),
		Browsable(true),
        LocalizedCategory("Style")
		]
		public Style WarningStyle { get { return null; } }
		#endregion
			
		#region --- Service provider ---
		#region Image management

		/// <summary>
		/// These are embedded resource names passed to GetWebResourceUrl with typeof(RuleEditor).
		/// They must match manifest resource names in the assembly that defines RuleEditor, or the
		/// image URLs will not resolve.
		/// </summary>
		internal const string CImageMessageWarning = "ILOG.Rules.Web.Dtx.Resources.warning.png";
		internal const string CImageMessageError = "ILOG.Rules.Web.Dtx.Resources.error.png";

		#endregion
		#endregion
		
		
		#region public static method

		// rule editor's own http handler URL
        internal static string _httpHandlerUrl = "IlogRuleEditorHandler.ashx";
        #endregion		
        /// <summary>
        /// Sets up an editor embedded in a decision table. The caller passes the page, a custom
        /// identifier for client-side ids, and the decision-table data source, which supplies the
        /// session, the artifact, the descriptor, the frozen regions and the configuration.
        /// CreateChildControls later uses these to skip building its own LoaderEnvironment and to
        /// lay out the embedded panel instead of the stand-alone toolbar and status bar layout.
        /// </summary>
        internal RuleEditor(Page page, string editorIdentifier, RuleEditorDataSource ruleEditorDtDataSource)
		{
            _page = page;
            // DecisionTable mode makes CreateChildControls build the embedded panel. It also skips
            // static resource registration and lets controls be built during callbacks instead of
            // returning early.
            _mode = RuleEditorMode.DecisionTable;
            _editorCustomIdentifier = editorIdentifier;
            // MultiLineEditor chooses the edition mode, which in turn chooses the iframe CSS class
            // (ruleEditorEmbeddedMultiline or ruleEditorEmbeddedMonoline) and IsMultiline in the
            // client arguments.
            _DtEditionMode = (ruleEditorDtDataSource.MultiLineEditor) ? DtRuleEditionMode.Multiline : DtRuleEditionMode.Monoline;				
			// A non-empty session id later replaces the rule uuid as the bound guid. It therefore
			// becomes both the cache key suffix and the hidden field value.
			this._sessionId = ruleEditorDtDataSource.DTContext.SessionId;
			if (!ruleEditorDtDataSource.DTContext.ArtifactId.Equals(Guid.Empty))
			{
				this._dtArtifactId = ruleEditorDtDataSource.DTContext.ArtifactId;
			}
			
			this._dtDescriptor = ruleEditorDtDataSource.Descriptor;
			this._frozenRegions = ruleEditorDtDataSource.FrozenRegions;
			// This parser comes from the decision table document's environment, for the document's
			// culture. CreateChildControls uses it instead of creating a LoaderEnvironment
			// whenever _sessionId is non-empty.
			this._dtRuleParser = ruleEditorDtDataSource.DTContext.Document.Environment.GetRuleParser(ruleEditorDtDataSource.DTContext.Document.Culture);
			if (ruleEditorDtDataSource.DTContext != null
				&& ruleEditorDtDataSource.DTContext.Environment != null
				&& ruleEditorDtDataSource.DTContext.Environment.RuleModel.AllArtifacts != null
				&& ruleEditorDtDataSource.DTContext.Environment.RuleModel.AllArtifacts[this._dtArtifactId] != null)
			{
				// If categories are found here, CreateChildControls does not look them up again in
				// the rule model, because that lookup runs only while _categories is null.
				this._categories = ruleEditorDtDataSource.DTContext.Environment.RuleModel.AllArtifacts[this._dtArtifactId].Properties["Categories"] as string[];
			}
			// Passed to the client unchanged as DtEditionContext.
			this._dtEditionContext = ruleEditorDtDataSource.Configuration;
        }

		#region Data caching
		/// <summary>
		/// Builds the parameter object that Render serializes to JSON for the client editor.
		/// isEmbeddedIntoDT sets IsEmbeddedInDT. A null culture leaves the Culture member unset, so
		/// the client receives no date or time patterns.
		/// </summary>
		internal RuleEditorClientInputParameters GetClientInputParameters(bool isEmbeddedIntoDT, CultureInfo culture)
		{
            RuleEditorClientInputParameters parameters = new RuleEditorClientInputParameters();
			if(culture != null)
			{
                // The patterns are composed from the culture's own formats. For en-US,
                // ShortDatePattern "M/d/yyyy" and LongTimePattern "h:mm:ss tt" give a
                // FullDatePattern of "M/d/yyyy h:mm:ss tt" and a UniversalDatePattern of "M/d/yyyy
                // h:mm:ss tt zzz".
                CultureInformation cultureInformation = new CultureInformation
                {
                    Culture = culture.ToString(),
                    DatePattern = culture.DateTimeFormat.ShortDatePattern,
                    FullDatePattern = culture.DateTimeFormat.ShortDatePattern + " " + culture.DateTimeFormat.LongTimePattern,
                    FullDatePatternWithoutTime = culture.DateTimeFormat.ShortDatePattern,
                    UniversalDatePattern = culture.DateTimeFormat.ShortDatePattern + " " + culture.DateTimeFormat.LongTimePattern + " " + "zzz",
                    UniversalDatePatternWithoutTime = culture.DateTimeFormat.ShortDatePattern,
                    FullTimePattern = culture.DateTimeFormat.LongTimePattern,
                    UniversalTimePattern = culture.DateTimeFormat.LongTimePattern + " " + "zzz",
                    DayNames = culture.DateTimeFormat.DayNames,
                    MonthNames = culture.DateTimeFormat.MonthNames
                };
                parameters.Culture = cultureInformation;                
			}			
			// HtmlText is the rewritten HTML produced by CreateChildControls. It stays null if no
			// rule was bound in this request.
			parameters.InitialText = HtmlText;
			parameters.InitialTooltips = this.Tooltips;
			// Uses the page property, which falls back to _page, so the URL can be resolved for a
			// decision-table editor that has no hosting Page.
			parameters.StyleSheetUrl = page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.RuleEditor.css");

            parameters.EditorFieldId = this._editorCustomIdentifier;
            parameters.IsAspNetCallbackHandlerAvailable = true;
            // Render overwrites this key and the field reference with the same "boundGuid" key and
            // the final hidden field id, so these values only hold when the parameters are used
            // without Render.
            parameters.CustomFieldKey = "boundGuid";
			parameters.IsEmbeddedInDT = isEmbeddedIntoDT;
			parameters.IsReadOnly = IsReadOnly;
			
			if (this._DtEditionMode == DtRuleEditionMode.Monoline)
            {
                parameters.IsMultiline = false;
            }
			else
            {
                parameters.IsMultiline = true;
            }

			{
				// Without a custom identifier, this reads _boundGuidHiddenField, so it needs the
				// hidden field that CreateChildControls adds once a rule has been bound. With
				// identifier "dt1", the reference becomes "dt1_ilre_boundguid".
				string ctrlField = string.IsNullOrEmpty(this._editorCustomIdentifier)
					? this._boundGuidHiddenField.ClientID
					: this._editorCustomIdentifier;
				ctrlField = ctrlField + '_' + _boundGuidFieldSuffix;
				parameters.CustomFieldReference = ctrlField;
			}

			// Mirrors _dataSourceCacheEnabled. CreateChildControls sets that field to true
			// whenever it processes rule data.
			parameters.DataCacheEnabled = _dataSourceCacheEnabled;
			parameters.DtFieldId = this._dtArtifactId;
			parameters.DtEditionContext = this._dtEditionContext;
			parameters.DtSessionId = this._sessionId;

			// A null frozen-region list or descriptor leaves the client defaults in place.
			if (this._frozenRegions != null)
			{
				parameters.FrozenRegions = this._frozenRegions;
			}

			if (this._dtDescriptor != null)
			{
				parameters.DtDescriptor = this._dtDescriptor;
			}

            // Resources are rebuilt on each call, so a resolved URL or localized string follows
            // the current page and UI culture.
            RuleEditorResources resources = this.InitResources();
			parameters.Resources = resources;

			return parameters;
		}

        /// <summary>
        /// Builds the key/value list that the client reads for image URLs and localized labels.
        /// Keys are client-side constant names. Values are either web resource URLs for files
        /// embedded next to RuleEditor, or WebStrings texts.
        /// </summary>
        RuleEditorResources InitResources()
        {
            RuleEditorResources resources = new RuleEditorResources();
            resources.KeyValuePairs = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();

            // Image entries resolve through page.ClientScript, so they need the page property to
            // return a page that can generate WebResource.axd URLs.
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.CompletionFilteringImgUrl", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.ajax-loader.gif")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlWaitingLayerPicture", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.ruleEditorProgressBar.gif")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlTreeviewIconConcept", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.ruleEditorTreeviewIconConcept.png")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlTreeviewIconType", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.ruleEditorTreeviewIconType.png")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlTreeviewIconExpand", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.ruleEditorTreeviewIconExpand.png")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlTreeviewIconCollapse", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.ruleEditorTreeviewIconCollapse.png")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlTreeviewIconTreeLink", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.ruleEditorTreeLink.png")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlPictureToggleTreeview", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.ruleEditorToggleTreeview.png")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlPictureSearch", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.ruleEditorSearchIcon.png")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlCalendarTimeIcon", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.ruleEditorCalendarTimeIcon.png")));
            // Text entries are HTML-encoded first, then every backslash is doubled. For example, a
            // string holding one backslash, as in a\b, goes out holding two, as in a\\b.
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.NoSuggestionsMessage", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_NoPrediction).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.ToggleTreeviewTooltipMessage", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_TogglePredictionsTreeviewMode).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.ToggleSearchTooltipMessage", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_TogglePredictionsSearchMode).Replace("\\", "\\\\")));
            // The ASP.NET-specific key and the generic setup-error key both carry the same
            // WebStrings.RuleEditor_ApplicationSetupError text.
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.AspNetApplicationSetupError", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_ApplicationSetupError).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.ApplicationSetupError", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_ApplicationSetupError).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.MozillaDragAndDropError", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_MozillaDragAndDropError).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.WaitMessage", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_WaitMessage).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.MozillaClipboardErrorWindowTitle", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_MozillaClipboardErrorCaption).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.MozillaClipboardErrorWindowMessage1", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_MozillaClipboardMessage1).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.MozillaClipboardErrorWindowMessage2", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_MozillaClipboardMessage2).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.MozillaClipboardErrorWindowMessage3", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_MozillaClipboardMessage3).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.MozillaClipboardErrorWindowMessage4", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_MozillaClipboardMessage4).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.MozillaClipboardErrorWindowMessage5", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_MozillaClipboardMessage5).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.MozillaClipboardErrorWindowMessage6a", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_MozillaClipboardMessage6a).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.MozillaClipboardErrorWindowMessage6b", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_MozillaClipboardMessage6b).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.MozillaClipboardErrorWindowMessage6c", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_MozillaClipboardMessage6c).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.MozillaClipboardErrorWindowMessage6d", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_MozillaClipboardMessage6d).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.MozillaClipboardErrorWindowMessage7", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_MozillaClipboardMessage7).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.CalendarConfirmLabel", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_CalendarConfirm).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.CalendarCancelLabel", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_CalendarCancel).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.CalendarTodayLabel", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_CalendarToday).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.CalendarPreviousLabel", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_CalendarPrevious).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.CalendarNextLabel", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_CalendarNext).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.LabelPredictionConceptSentence", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_PredictionConceptSentence).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.LabelPredictionConceptTarget", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_PredictionConceptTarget).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.LabelPredictionConceptValue", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_PredictionConceptValue).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.LabelPredictionConceptVariable", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_PredictionConceptVariable).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.LabelPredictionConceptOther", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_PredictionConceptOther).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.TooltipGotoFirstPage", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_PredictionTooltipGotoFirstPage).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.TooltipGotoPreviousPage", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_PredictionTooltipGotoPreviousPage).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.TooltipGotoNextPage", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_PredictionTooltipGotoNextPage).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.TooltipGotoLastPage", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_PredictionTooltipGotoLastPage).Replace("\\", "\\\\")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.ValueEditorError", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_ValueEditorError).Replace("\\", "\\\\")));
            // This key targets the client framework's message box OK button label rather than an
            // editor constant.
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ext.MessageBox.buttonText.ok", System.Web.HttpUtility.HtmlEncode(WebStrings.RuleEditor_TextOK).Replace("\\", "\\\\")));

            // Prediction list icons, one per kind of suggestion shown in the completion list.
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlPredictionIconAutomaticVariable", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.predictionIconAutomaticVariable.png")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlPredictionIconConcept", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.predictionIconConcept.png")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlPredictionIconConceptInstance", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.predictionIconConceptInstance.png")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlPredictionIconEmpty", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.predictionIconEmpty.png")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlPredictionIconFolder", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.predictionIconFolder.png")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlPredictionIconImplicitVariable", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.predictionIconImplicitVariable.png")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlPredictionIconNamespace", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.predictionIconNamespace.png")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlPredictionIconSentence", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.predictionIconSentence.png")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlPredictionIconSentenceAction", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.predictionIconSentenceAction.png")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlPredictionIconSentenceGetter", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.predictionIconSentenceGetter.png")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlPredictionIconSentenceOperator", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.predictionIconSentenceOperator.png")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlPredictionIconSentencePredicate", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.predictionIconSentencePredicate.png")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlPredictionIconSentenceSetter", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.predictionIconSentenceSetter.png")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlPredictionIconText", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.predictionIconText.png")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlPredictionIconValue", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.predictionIconValue.png")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlPredictionIconVariable", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.predictionIconVariable.png")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlPredictionIconVocabulary", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.predictionIconVocabulary.png")));
            resources.KeyValuePairs.Add(new System.Collections.Generic.KeyValuePair<string, string>("Ilog.Constants.RuleEditorConstants.UrlPredictionIconVocabularyDomain", page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.predictionIconVocabularyDomain.png")));

            return resources;
        }

		/// <summary>
		/// The cache key is "DataContext_" plus _boundGuidValue, which makes it the same key
		/// SaveDataContext writes. A missing entry or one of another type yields null through the
		/// as cast. Callers test _dataContext for null to decide whether to rebind.
		/// </summary>
		private void LoadDataContext(bool cacheEnabled)
		{
			_dataContext = (Utilities.GetObjectFromWebCache("DataContext_" + this._boundGuidValue, cacheEnabled))
				as RuleEditorDataContext;
		}

		/// <summary>
		/// The duration and expiry policy come from the RuleDataSource. Because the key depends on
		/// _boundGuidValue, that field must already hold the rule uuid or session id before this
		/// call.
		/// </summary>
		private void SaveDataContext(bool cacheEnabled, int cacheDuration, DataSourceCacheExpiry cacheExpirationPolicy)
		{
            Utilities.SaveObjectIntoWebCache("DataContext_" + this._boundGuidValue, _dataContext, cacheEnabled, cacheDuration, cacheExpirationPolicy);
		}
		#endregion
        /// <summary>
        /// Inserts the editor stylesheets into the page head and registers the client scripts and
        /// the HTTP handler. It does nothing when there is no current HttpContext.
        /// </summary>
        internal static void RegisterStaticResources(System.Web.UI.Page pageToRegisterResourcesTo, bool dtEmbedded)
		{
			System.Web.HttpContext context = System.Web.HttpContext.Current;
			if (context == null)
			{
				return;
			}
		
			// Registers RuleEditorHandler under the same URL that Render sends to the client as
			// ServiceUrl, for all verbs.
			Utilities.RegisterHandlerInConfig(typeof(RuleEditorHandler), RuleEditor._httpHandlerUrl, "*");

            // add a stylesheet element to the document object for BAL editor style
            string cssImportString = "<link href='"
                + pageToRegisterResourcesTo.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Blx.Resources.RuleEditor.css")
                + "' rel='stylesheet' type='text/css' />\n";
            LiteralControl literalCssImportString = new LiteralControl(cssImportString);
            // Each link is inserted at index 0 of the head, so the last insert comes first. The
            // head ends up ordered as the decision-table CSS (when present), then the framework
            // CSS, then RuleEditor.css. RuleEditor.css therefore wins over the others at equal
            // specificity.
            pageToRegisterResourcesTo.Header.Controls.AddAt(0, literalCssImportString);

			// Add stylesheet element targeted at the Ext javascript framework.
            string extCssImportString = "<link href='"
                + pageToRegisterResourcesTo.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.ExtJs.EmbeddedExt.css")
                + "' rel='stylesheet' type='text/css' />\n";
            LiteralControl literalExtCssImportString = new LiteralControl(extCssImportString);
            pageToRegisterResourcesTo.Header.Controls.AddAt(0, literalExtCssImportString);

			// Add stylesheet element targeted at the Dt embedded editor.
			if (dtEmbedded)
			{
                string dtCssImportString = "<link href='"
                    + pageToRegisterResourcesTo.ClientScript.GetWebResourceUrl(typeof(RuleEditor), "ILOG.Rules.Web.Dtx.Resources.AutoSuggestionTextbox.css")
                    + "' rel='stylesheet' type='text/css' />\n";
                LiteralControl literalDtCssImportString = new LiteralControl(dtCssImportString);
                // Needs Page.Header to be non-null, which means the page must have a head element
                // that runs at server.
                pageToRegisterResourcesTo.Header.Controls.AddAt(0, literalDtCssImportString);
			}		
			// Scripts are registered after the stylesheets, as the last step of the registration.
			JsIncludes.RegisterBalScripts(pageToRegisterResourcesTo);
		}
        
		/// <summary>
		/// Returns the view to select from. A control bound through DataSourceID takes the base
		/// class's GetData. A control whose DataSource object is a RuleDataSource takes that
		/// source's default (empty-named) view. Any other source falls back to GetData.
		/// </summary>
		DataSourceView RetrieveData()
		{
			if (IsBoundUsingDataSourceID )
			{
                return GetData();
			}

            {
                RuleDataSource dataSource = GetDataSource() as RuleDataSource;
                if (dataSource != null)
                {
                    return ((IDataSource)dataSource).GetView(string.Empty);
                }
            }

			return GetData();
		}

		/// <summary>
		/// With DataSourceID, the source is looked up as a control. Otherwise, the DataSource
		/// object must pass ValidateDataSource. The as cast then gives null for sources that are
		/// not IDataSource, and CreateChildControls skips the rule branch in that case.
		/// </summary>
		IDataSource RetrieveDataSource()
		{
			if (IsBoundUsingDataSourceID)
			{
			  return GetDataSource();
			}

			object dataSource = DataSource;
			ValidateDataSource(dataSource);
			return dataSource as IDataSource;
		}

		/// <summary>
		/// Follows the DataBoundControl select sequence. OnDataBinding is raised here only when
		/// DataSource is used directly; when binding goes through DataSourceID, it is raised inside
		/// the select callback instead.
		/// </summary>
		protected override void PerformSelect()
		{
			if (!IsBoundUsingDataSourceID)
			{
			  OnDataBinding(EventArgs.Empty);
			}

            DataSourceView view = this.GetData();
            {
                // The view calls OnDataSourceViewCallback with the selected rows, and that
                // callback builds the child controls through PerformDataBinding.
                view.Select(null, this.OnDataSourceViewCallback);
            }
			// Clearing RequiresDataBinding stops EnsureDataBound from selecting again in the same
			// request.
			RequiresDataBinding = false;
			MarkAsDataBound();

			OnDataBound(EventArgs.Empty);
		}

		private void OnDataSourceViewCallback(IEnumerable data)
		{
			if (IsBoundUsingDataSourceID)
			{
				OnDataBinding(EventArgs.Empty);
			}

		  // Hands the rows to PerformDataBinding, which rebuilds every child control from them.
		  PerformDataBinding(data);
		}

		/// <summary>
		/// Rebuilds the child controls from freshly selected data. It clears the existing children
		/// and their view state first, so no control from an earlier build survives, then starts
		/// tracking view state again before adding the new ones.
		/// </summary>
		protected override void PerformDataBinding(IEnumerable retrievedData)
		{
			base.PerformDataBinding(retrievedData);

		   Controls.Clear();
		   ClearChildViewState();
		   TrackViewState();

			// The returned guid, either the rule uuid or the decision-table session id, replaces
			// whatever _boundGuidValue held before.
			_boundGuidValue = CreateChildControls(retrievedData, true).ToString();
			
			// Marking the children as created stops EnsureChildControls from calling
			// CreateChildControls() again and discarding the bound controls.
			ChildControlsCreated = true;
		}

		/// <summary>
		/// Finds the selected rule in the retrieved rows. retrievedData must be a DataView whose
		/// rows carry string columns Uuid, ElementNamespace and XmlElement. The first row that
		/// matches both checks sets xmlElement and culture and returns its uuid. When no row
		/// matches, the method returns Guid.Empty and leaves both ref arguments as they were.
		/// </summary>
		Guid RetrieveRuleElementsFromDataSource(RuleDataSource rds, IEnumerable retrievedData, ref XmlElement xmlElement, ref CultureInfo culture)
		{
			Guid buffer = Guid.Empty;
			
			DataView dataView = retrievedData as DataView;

			foreach (DataRowView dataRow in dataView)
			{
				Guid currentUuid = new Guid((string)dataRow["Uuid"]);
				// make sure the rule element is a rule. We want to avoid rule sets, functions, etc.
				string elementNamespace = (string)dataRow["ElementNamespace"];
				RuleArtifactType ruleArtifactType = RuleArtifactType.FromKnownNamespace(elementNamespace);

				// Both tests must pass, so a row that has the selected id but a non-rule namespace
				// is passed over.
				if (currentUuid == rds.SelectedRuleElementID
					&& ruleArtifactType.IsA(RuleArtifactType.BalRule))
				{
					XmlDocument document = new XmlDocument();
					document.LoadXml((string)dataRow["XmlElement"]);
					// The culture comes from the rule artifact's locale in the XML.
					// CreateChildControls falls back to the invariant culture when this is null.
					culture = XmlRuleUtilities.GetRuleArtifactLocale(document.DocumentElement);
					buffer = currentUuid;
					xmlElement = document.DocumentElement;
					break;
				}
			}

			return buffer;
		}

		#region INTERNAL
		/// <summary>
		/// The page property returns this field whenever Page is null, so web resource URLs and the
		/// code page can still be read outside a hosting page.
		/// </summary>
		private Page _page = new Page();// for embedded editor in web decision table, the editor is not embedded in an aspx page
											// so this page is instantiate only for internal usage.
		private DtRuleEditionMode _DtEditionMode = DtRuleEditionMode.Multiline;
		/// <summary>
		/// Set to true on every data-processing build. It decides whether the data context is read
		/// from and written to the web cache.
		/// </summary>
		private bool _dataSourceCacheEnabled = true;
		/// <summary>
		/// Assigned only by the internal constructor. Instances built with the public constructor
		/// keep the enum's zero value.
		/// </summary>
		private RuleEditorMode _mode;
		private Guid _dtArtifactId;
		private string _dtDescriptor;
		private RuleParser _dtRuleParser;
		/// <summary>
		/// When non-empty, it replaces the rule uuid as the returned id and as _boundGuidValue.
		/// Cache lookups and the hidden field then follow the session.
		/// </summary>
		private Guid _sessionId;
		private RuleEditorConfig _dtEditionContext;
		
		#endregion //INTERNAL
		
		public RuleEditor() { }

		private bool _enableAutoCompletionOnStartup = true;
		private bool _useSentenceCompletion = true;
        private bool _displayToolbar = true;
        private bool _displayStatusBar = true;
		private bool _displayProblemList = true;
		private string[] _frozenRegions;
		private string[] _categories;
		private LoaderEnvironment _environment;
		/// <summary>
		/// Set once rule data has been processed in this instance. In a callback,
		/// CreateChildControls uses it to choose between requesting a rebind and reading the cached
		/// data context.
		/// </summary>
		private bool _dataProcessed;
		/// <summary>
		/// Either the rule's locale or the invariant culture. It is passed to the client as the
		/// date and time patterns.
		/// </summary>
		private CultureInfo _culture;

        private string _ruleText;
        private string _htmlRuleText;
        private string[] _tooltips;

		/// <summary>
		/// The suffix of the cache key and the value of the hidden bound-guid field that the client
		/// sends back in CustomArgs.
		/// </summary>
		private string _boundGuidValue;

		/// <summary>
		/// No public setter exists. The toolbar is added only when this is true and the editor is
		/// not read-only.
		/// </summary>
		private bool DisplayToolbar
		{
			get { return _displayToolbar; }
			set { _displayToolbar = value; }
		}

		private bool DisplayStatusBar
		{
			get { return _displayStatusBar; }
			set { _displayStatusBar = value; }
		}

		/// <summary>
		/// Set from the data source's ReadOnly flag and forced to true when parsing throws. When
		/// true, the toolbar and status bar are left out.
		/// </summary>
		internal bool IsReadOnly { get; set; }

		string _editorClientSideIdentifier;
		/// <summary>
		/// client side unique id for editor
		/// is used to generate unique client side DOM elements identifier for the editor
		/// </summary>
		internal string EditorClientSideIdentifier
		{
			// Holds the generated client variable name that Render assigns, such as "editor"
			// followed by 32 hex digits.
			get { return _editorClientSideIdentifier; }
			set { _editorClientSideIdentifier = value; }
		}

		private RuleEditorDataContext _dataContext;
        
        /// <summary>
        /// Gets the rule editor context.
        /// </summary>
        /// <value>Rule editor context.</value>
		internal RuleEditorDataContext DataContext
		{
			get { return _dataContext; }
		}
		private string _editorCustomIdentifier;
		#region Text rendering
		private System.Web.UI.Page page
		{
			get
			{
				// Falls back to _page, which the internal constructor sets for the decision-table
				// case.
				if (Page == null)
				{
					return _page;
				}
				return Page;
			}
		}
		
		private string Text
		{
			// The raw rule body as read from the XML. It feeds the default parser input and the
			// problem list.
			get { return _ruleText; }
			set { _ruleText = value; }
		}

		private string HtmlText
		{
			// The parser's HTML output after the whitespace and span rewriting. Render refuses to
			// emit the init script while this is null.
			get { return _htmlRuleText; }
			set { _htmlRuleText = value; }
		}
		
		private string[] Tooltips
		{
			// Tooltip strings with quotes escaped and newlines turned into <br/>, sent to the
			// client as InitialTooltips.
			get { return _tooltips; }
			set { _tooltips = value; }
		}
	
		#endregion
		
		#region Render methods


		#region Controls

		#region Controls

		/// <summary>
		/// Holds the iframe in decision-table mode, under the CSS class ilog-ruleEditor-dtEmbedded.
		/// </summary>
		private Panel _rulePanel; //used when the editor is embedded in a decision table

		private RuleEditorToolbar _toolbar;

		/// <summary>
		/// Created in both modes. Render's init block runs only when this exists.
		/// </summary>
		private RuleEditorIFrame _ruleEditorControl;

		private RuleEditorStatusBar _statusBar;

		private RuleEditorProblemList _problemList;
		#endregion
	
		/// <summary>
		/// Render's first block, which emits a standalone client editor object, runs only when this
		/// control is set.
		/// </summary>
		private LiteralControl _readOnlyRule;

		/// <summary>
		/// An input element written as literal HTML. Its id ends in _ilre_boundguid and its value
		/// is the bound guid, which the client sends back with each callback.
		/// </summary>
		private LiteralControl _boundGuidHiddenField;

		#endregion //Controls
		#endregion

		/// <summary>
		/// ASP.NET client callbacks post their argument in the form field __CALLBACKPARAM, so the
		/// field's presence marks a callback request.
		/// </summary>
		private const string _callbackFormKey = "__CALLBACKPARAM";

		/// <summary>
		/// Fallback size in pixels for an editor with no Width or Height set.
		/// </summary>
		private const int _defaultTextBufferHeight = 350;
		private const int _defaultTextBufferWidth = 700;
		private const string _ruleElementID = "RuleElement";
		private const string _ruleEditorEditionBoxId = "IlogRuleEditorBox";
		/// <summary>
		/// Appended after '_' to form the hidden field id. For example, control ID "RuleEditor1"
		/// gives "RuleEditor1_ilre_boundguid".
		/// </summary>
		private const string _boundGuidFieldSuffix = "ilre_boundguid";

		/// <summary>
		/// Stays Unknown until CreateChildControls or RaiseCallbackEvent decodes the callback
		/// envelope. RaiseCallbackEvent decodes the envelope only while it is still Unknown.
		/// </summary>
		private RuleEditorServerRequestType _callbackRequestType = RuleEditorServerRequestType.Unknown;

		/// <summary>
		/// The decoded request body. GetCallbackResult reads the bound guid, the timestamp and the
		/// control reference from it.
		/// </summary>
		private RuleEditorServerRequest _callbackRequest;
		
		/// <summary>
		/// The inner JSON text of the request. RaiseCallbackEvent decodes it again into a typed
		/// request, and non-save requests pass it on to the request processor.
		/// </summary>
		private string _callbackRequestBody;

		/// <summary>
		/// Any exception while reading the form, for example when no request is available, is
		/// swallowed and yields false.
		/// </summary>
		private static bool IsInCallbackHandlerRequestThread(Page page)
		{
			bool appeared = false;
			try
			{
				appeared = (page.Request.Form[_callbackFormKey] != null);
			}
			catch
			{ }
			return (appeared);
		}

		/// <summary>
		/// Returns null when the form field is absent. Callers check for a callback first.
		/// </summary>
		private static String GetOngoingCallbackHandlerRequest(Page page)
		{
			return page.Request.Form[_callbackFormKey];
		}

		/// <summary>
		/// Decides whether the controls must be rebuilt through data binding. On an ordinary
		/// request it binds whenever RequiresDataBinding is set. On a callback it decodes the
		/// posted argument twice: first an envelope holding RequestType and RequestBody, then the
		/// body as a RuleEditorServerRequest, whose first CustomArgs array carries the bound guid
		/// in its second entry. If a cached data context is found for that guid, the method returns
		/// without binding, so the callback works against the cached document.
		/// </summary>
		protected override void CreateChildControls()
		{
            string editorBoundGuid = null;
			Page p = (Page != null) ? Page : _page;
			Controls.Clear();

			bool isAspNetCallbackRequest = IsInCallbackHandlerRequestThread(p);

			if (isAspNetCallbackRequest)
			{
                // check whether the thread in which we are in is related to a bound guid associated request

                // unserialize input parameters
                string inputParameters = GetOngoingCallbackHandlerRequest(p);

                DataContractJsonSerializer outerSerializer = new DataContractJsonSerializer(typeof(RuleEditorClientCallbackServerRequest));

                RuleEditorClientCallbackServerRequest openerOuter;

                // The posted text is turned into bytes with the page's code page before the JSON
                // serializer reads it.
                using (MemoryStream inputStream = new MemoryStream(Encoding.GetEncoding(p.CodePage).GetBytes(inputParameters)))
                {
                    openerOuter = outerSerializer.ReadObject(inputStream)
                        as RuleEditorClientCallbackServerRequest;
                }

                // A body that does not deserialize into the envelope type leaves the request type
                // Unknown, and the method goes straight to the RequiresDataBinding check.
                if (openerOuter != null)
                {
                    this._callbackRequestType = openerOuter.RequestType;
                    this._callbackRequestBody = openerOuter.RequestBody;

                    using (MemoryStream inputStream = new MemoryStream(Encoding.GetEncoding(p.CodePage).GetBytes(openerOuter.RequestBody)))
                    {
                        DataContractJsonSerializer opener = new DataContractJsonSerializer(typeof(RuleEditorServerRequest));

                        RuleEditorServerRequest tmpAcriRe = opener.ReadObject(inputStream)
                            as RuleEditorServerRequest;

                        if (
                          (tmpAcriRe != null)
                         && (tmpAcriRe.CustomArgs != null)
                          && tmpAcriRe.CustomArgs.Count > 0)
                        {
                            // Only the first CustomArgs array is read, and only when it has at
                            // least two entries. With a single entry, editorBoundGuid stays null
                            // and no rebind is forced here.
                            string[] customArgs = tmpAcriRe.CustomArgs[0];
                            if (customArgs.Length > 1)
                            {
                                editorBoundGuid = customArgs[1];
                            }
                        }
                    }

                    if (editorBoundGuid != null)
                    {
                        // if html text loaded, no need to rebind control; for example: for show marker on compilation, refresh and ...
                        if (!this._dataProcessed)
                        {
                            // A fresh control instance has not processed data in this request, so
                            // a rebind is requested. That rebind loads the rule, caches the
                            // context and rebuilds the parse result.
                            RequiresDataBinding = true;
                        }
                        else
                        {
                            LoadDataContext(_dataSourceCacheEnabled);
                            // Returning here skips EnsureDataBound, leaving the callback to be
                            // served from the cached context without parsing the rule again.
                            if (_dataContext != null)
                            {
                                // data context previously succesfully binded
                                return;
                            }
                            // bound guid exists, but there was a pb binding it to a data context
                            RequiresDataBinding = true;
                        }
                    }
                }
			}

			if (RequiresDataBinding)
			{
                // EnsureDataBound goes through PerformSelect, which ends in PerformDataBinding and
                // CreateChildControls(data, true).
                EnsureDataBound();
			}
		}

		/// <summary>
		/// Builds with dataBinding false, so no rule row is searched. xmlElement stays null and
		/// only the hidden-field and resource steps can run.
		/// </summary>
		private void OnCreateChildCallback(IEnumerable data)
		{
			CreateChildControls(data, false);
			ChildControlsCreated = true;
		}

		/// <summary>
		/// Does the main work of the control. It loads the selected rule, creates or reuses a
		/// parser, caches a RuleEditorDataContext, and parses the rule into HTML with tooltips and
		/// problems. It then rewrites that HTML for display and builds the child control tree for
		/// stand-alone or decision-table mode. Returns the rule uuid, the session id when one is
		/// set, or Guid.Empty when no rule was loaded or its Body was missing.
		/// </summary>
		private Guid CreateChildControls(IEnumerable retrievedData, bool dataBinding)
		{
			Page p = (Page != null) ? Page : _page;
			if (Width.IsEmpty)
            {
                Width = Unit.Pixel(_defaultTextBufferWidth);
            }

			if (Height.IsEmpty)
            {
                Height = Unit.Pixel(_defaultTextBufferHeight);
            }

			bool isAspNetCallbackRequest = IsInCallbackHandlerRequestThread(p);

			// rds is null when the source is not a RuleDataSource. The whole rule branch is then
			// skipped and id stays empty.
			RuleDataSource rds = RetrieveDataSource() as RuleDataSource;

			Guid id = Guid.Empty;

			if (retrievedData != null && rds != null)
			{
				this._dataSourceCacheEnabled = true;
				this._dataProcessed = true;
				RuleDataSourceHelper dsHelper = new RuleDataSourceHelper(rds);
				BomModel bom = dsHelper.GetBusinessObjectModel();
				RuleModel ruleModel = dsHelper.GetRuleModel();
				XmlElement xmlElement = null;
				CultureInfo culture = null;

				// A rule row is looked up only during data binding. Without it, xmlElement stays
				// null and no editor controls are built.
				if (dataBinding)
				{
					id = RetrieveRuleElementsFromDataSource(rds, retrievedData, ref xmlElement, ref culture);
				}
				this._culture = (culture != null) ? culture : CultureInfo.InvariantCulture;
				if (id != Guid.Empty)
				{
					_boundGuidValue = id.ToString();
				}

				// In a callback the cached context is loaded first. It is replaced later in this
				// method when a rule element is present.
				if (isAspNetCallbackRequest)
				{
                    LoadDataContext(_dataSourceCacheEnabled);
				}

				if (xmlElement != null)
				{
					// Categories from the rule model are used only if the constructor did not
					// already supply them.
					if (this._categories == null)
					{
						if (ruleModel.AllArtifacts[id] != null && ruleModel.AllArtifacts[id].Properties != null)
						{
							this._categories = ruleModel.AllArtifacts[id].Properties["Categories"] as string[];
						}
					}

                    // build a clean xml document with this rule element
					XmlDocument doc = new XmlDocument();
					// Reloading the element's OuterXml gives a standalone document rooted at the
					// rule element. This document is stored in the data context, and a save writes
					// the new body text into it.
					doc.LoadXml(xmlElement.OuterXml);

					XmlNamespaceManager xmlManager = new XmlNamespaceManager(doc.NameTable);
					// XPath does not match namespaced elements by a bare name, so prefix "d" is
					// bound to the root's namespace so that "//d:Body" finds Body in it.
					xmlManager.AddNamespace("d", doc.DocumentElement.NamespaceURI);

                    // load the rule text into the new xml document.
					XmlNode bodyNode = doc.SelectSingleNode("//d:Body", xmlManager);
					string ruleBody = null;
					if (bodyNode != null)
					{
						// InnerText joins every text and CDATA node under Body into one string.
						ruleBody = bodyNode.InnerText;
					}
					else
					{
						// Returning here builds no controls and no hidden field, so Render emits
						// no editor script.
						return Guid.Empty; // could not read rule body. No edit box can be rendered
					}
					Text = ruleBody;

                    RuleParser ruleParser = null;
                    bool useRuleParser = false;

					// For a decision-table session, the session id takes over the returned id and
					// the cache key. The decision-table parser is used when available, and
					// UseRuleParser tells the context about it.
					if (Guid.Empty != this._sessionId)
					{
						id = this._sessionId;
						_boundGuidValue = this._sessionId.ToString();
						if (_dtRuleParser != null)
						{
							ruleParser = _dtRuleParser;
							useRuleParser = true;
						}
					}

					if (ruleParser == null)
					{
						// Without a session parser, a caching LoaderEnvironment is built from the
						// business object model and rule model. It is also stored as the context's
						// ParserPool.
						_environment = new LoaderEnvironment(bom, ruleModel, this._culture);
						_environment.EnableCaching = true;
						ruleParser = _environment.GetRuleParser(this._culture, null);
					}

                    // initialize auto completion engine
					IlrBRLHtmlParser ruleParserForCompletion = null;
					// If construction throws, ruleParserForCompletion stays null. The Parse call
					// below then throws inside its try block, which leaves the text empty and
					// makes the editor read-only.
					try
					{
						ruleParserForCompletion = new IlrBRLHtmlParser(ruleParser.BrlParser);
					}
					catch
					{
					}
					
					#region Trigger QueryBRLParserInput event
				
					QueryBRLParserInputEventArgs queryBRLParserInputArgs = new QueryBRLParserInputEventArgs();

					OnQueryBRLParserInput(queryBRLParserInputArgs);

					#endregion

					#region Trigger QueryParserConfiguration event
					
					QueryParserConfigurationEventArgs queryParserConfigurationArgs = new QueryParserConfigurationEventArgs();
					
					OnQueryParserConfiguration(queryParserConfigurationArgs);
					
					#endregion


					#region Trigger QueryPredictionConfiguration event

					QueryPredictionConfigurationEventArgs queryPredictionConfigurationArgs = new QueryPredictionConfigurationEventArgs();
					
					OnQueryPredictionConfiguration(queryPredictionConfigurationArgs);

					#endregion

					// build a default parser configuration to :
					//  -  make automatic variable available to the parser.
					//  -  activate problem reporting
					IlrBRLDefaultParserConfiguration defaultParserConfiguration = new IlrBRLDefaultParserConfiguration();
					defaultParserConfiguration.UseAutomaticVariables(true);
					defaultParserConfiguration.SetReportingErrors(true);
					defaultParserConfiguration.SetVariableProvider(new RuleSetParameterVariableProvider(ruleModel));

                    // The context carries everything a later callback needs to answer without
                    // rebinding: culture, parser pool, language definition, models and the rule
                    // document.
                    RuleEditorDataContext editorDataContext = new RuleEditorDataContext
                    {
                        Culture = _culture,
                        ParserPool = _environment,
                        BRLDefinition = ruleParser.BrlParser.GetDefinition(),
                        BomModel = bom,
                        RuleModel = ruleModel,
                        Document = doc,
                        UseRuleParser = useRuleParser
                    };
					if (queryParserConfigurationArgs.ParserConfiguration != null)
					{
						editorDataContext.ParserConfiguration = queryParserConfigurationArgs.ParserConfiguration;
					}
					else
					{
						editorDataContext.ParserConfiguration = defaultParserConfiguration;
					}

					IlrBRLParserInput parserInput;
					if (queryBRLParserInputArgs.BRLParserInput != null)
					{
						parserInput = queryBRLParserInputArgs.BRLParserInput;
					}
					else
					{
						// compile using the rule parser natural language definition
						parserInput = new IlrBRLDefaultParserInput(Text, this._culture, ruleParser.BrlParser.GetDefinition());
					}

					if (this._categories != null)
					{
					  // The filter is set only on mutable parser inputs. The category names are
					  // still recorded in the context either way.
					  ISet categories = ruleParser.CreateCategorySet(this._categories);
					  IlrBRLMutableParserInput miPi2 = parserInput as IlrBRLMutableParserInput;
					  if (miPi2 != null)
					  {
						 miPi2.SetCategoryFilter(categories);
					  }
                      editorDataContext.Categories = this._categories;
					}
					_dataContext = editorDataContext;
					// The context is cached before parsing, so callbacks can find it even when the
					// parse below fails.
					this.SaveDataContext(_dataSourceCacheEnabled, rds.CacheDuration, rds.CacheExpirationPolicy);

                    //init bal editor
					string text = "";
					IlrBRLHtmlParseResult res = null;
					IlrBRLMarker[] problems = null;

                    IsReadOnly = rds.ReadOnly;

                    // The lock makes parses that use the same parser object run one at a time,
                    // including the decision-table parser reused across requests.
                    lock(ruleParser)
					{
						try
						{
							if (queryParserConfigurationArgs.ParserConfiguration != null)
							{
							   // The frozen-regions overload is used only when the decision table
							   // supplied regions.
							   res = (_frozenRegions != null)
								  ? ruleParserForCompletion.Parse(parserInput, queryParserConfigurationArgs.ParserConfiguration, _frozenRegions)
								  : ruleParserForCompletion.Parse(parserInput, queryParserConfigurationArgs.ParserConfiguration);
							}
							else
							{
							   res = (_frozenRegions != null)
								  ? ruleParserForCompletion.Parse(parserInput, defaultParserConfiguration, _frozenRegions)
								  : ruleParserForCompletion.Parse(parserInput, defaultParserConfiguration);
							}

							text = res.HtmlRule ?? "";

							problems = res.Problems;
						}
						catch (Exception)
						{
							text = "";
							// A failed parse leaves an empty editor and switches it to read-only,
							// which drops the toolbar and status bar.
							IsReadOnly = true;
						}
					}

					//Javascript string represents LINE FEED with '\n' and CRLF pair, which
					//the ANSI C run time library routines regard as a single linefeed character.
					// Escape '\r' and '\n'
					text = text.Replace("\r\n", "").Replace("\n", "");

					HtmlText = text;
					// Quotes are escaped with a backslash and newlines become <br/>. For example,
					// the tooltip say "hi" followed by a newline and now becomes say
					// \"hi\"<br/>now.
					this.Tooltips = (res != null && res.GetTooltips() != null) ? res.GetTooltips() : new string[0];
					for (int i = 0; i < this.Tooltips.Length; i++)
					{
						this.Tooltips[i] = this.Tooltips[i].Replace("\"", "\\\"").Replace("\n", "<br/>");
					}

                    // fix breaked rendering issues
					string tmpText = HtmlText;
					// Double spaces become two non-breaking spaces, and tab (&#9;) becomes three,
					// so runs of whitespace are kept visible in the browser.
					tmpText = tmpText.Replace("  ", "&nbsp;&nbsp;");
					tmpText = tmpText.Replace("\r\n", "");
					tmpText = tmpText.Replace("\n", "");
					tmpText = tmpText.Replace("&#9;", "&nbsp;&nbsp;&nbsp;");
					// The carriage-return entity is dropped, in line with the raw line breaks
					// removed above.
					tmpText = tmpText.Replace("&#13;", "");

					#region Regex replacement to split spans

					// Strips the ilogtooltip attribute from each span, keeping the other
					// attributes and the inner text. The groups stay within a single span tag,
					// and the loop repeats until no span with ilogtooltip remains; tooltips
					// reach the client separately through Tooltips.
					string patternSpan = "<span([^>]*?)ilogtooltip=\"([^\"]*)\"([^>]*)>([^<]*)</span>";
					Regex myRegexpSpan = new Regex(patternSpan);
					// The loop runs again after each Replace because one pass can leave matches.
					// It stops once no span has the attribute left.
					while (myRegexpSpan.IsMatch(tmpText))
					{
					   tmpText = myRegexpSpan.Replace(tmpText, "<span$1$3>$4</span>");
					}


					// Wraps bare text between two line breaks in its own span. Adjacent runs share
					// a <br/>, so one pass can skip one: "<br/>a<br/>b<br/>" gets a wrapped on the
					// first pass and b on the second, which is why this runs in a loop.
					string patternLeftLineBreak = "<br/>([^<]+)<br/>";
					myRegexpSpan = new Regex(patternLeftLineBreak);
					while (myRegexpSpan.IsMatch(tmpText))
					{
					   tmpText = myRegexpSpan.Replace(tmpText, "<br/><span>$1</span><br/>");
					}


					// Bare text after a closing span and before a line break gets its own span.
					// For example, "</span>x<br/>" becomes "</span><span>x</span><br/>".
					string patternRightLineBreak = "</span>([^<]+)<br/>";
					myRegexpSpan = new Regex(patternRightLineBreak);
					while (myRegexpSpan.IsMatch(tmpText))
					{
					   tmpText = myRegexpSpan.Replace(tmpText, "</span><span>$1</span><br/>");
					}


					// Bare text after a line break and before an opening span is wrapped, so it
					// does not sit loose next to a span.
					string patternLeftSpan = "<br/>([^<]+)<span";
					myRegexpSpan = new Regex(patternLeftSpan);
					while (myRegexpSpan.IsMatch(tmpText))
					{
					   tmpText = myRegexpSpan.Replace(tmpText, "<br/><span>$1</span><span");
					}


					// Bare text between two spans becomes a span of its own. After these four
					// passes, text runs bordered by spans or line breaks sit in spans.
					string patternRightSpan = "</span>([^<]+)<span";
					myRegexpSpan = new Regex(patternRightSpan);
					while (myRegexpSpan.IsMatch(tmpText))
					{
					   tmpText = myRegexpSpan.Replace(tmpText, "</span><span>$1</span><span");
					}

					// A span holding a single space gets a non-breaking space. The match ignores
					// case, so <SPAN> </SPAN> is rewritten too.
					tmpText = System.Text.RegularExpressions.Regex.Replace(tmpText, "<span> </span>", "<span>&nbsp;</span>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);


					// Counts leading plain spaces; for example "   if" gives spaceCount 3 and
					// becomes "<span>&nbsp;&nbsp;&nbsp;</span>if", so indentation survives HTML
					// whitespace collapsing.
					int spaceCount = 0;
					for (int ic = 0; ic < tmpText.Length; ic++)
					{
						if (tmpText[ic] != ' ')
						{
							break;
						}
						spaceCount++;
					}

					if (spaceCount > 0)
					{
						string spaceFormatBuffer = "<span>";
						for (int ic = 0; ic < spaceCount; ic++)
						{
							spaceFormatBuffer += "&nbsp;";
						}
						spaceFormatBuffer += "</span>";
						// When the text is nothing but spaces, the span of non-breaking spaces
						// replaces it entirely.
						if (tmpText.Length > spaceCount)
						{
							tmpText = spaceFormatBuffer + tmpText.Substring(spaceCount);
						}
						else
						{
							tmpText = spaceFormatBuffer;
						}
					}

					// Text ending in a line break, in either case such as "<BR/>", gets an empty
					// span appended after the break.
					if (tmpText.ToUpper().EndsWith("BR/>"))
					{
						tmpText += "<span></span>";
					}

					HtmlText = tmpText;

					#endregion



					// The problem list is built from the parser's markers and the raw rule text,
					// 300 pixels high, in both modes.
					_problemList = new RuleEditorProblemList(true, problems, this.Text);

					_problemList.Width = Width;
					_problemList.Height = Unit.Pixel(300);

					// Returning here in a stand-alone callback also skips the hidden field and
					// resource registration below. Only the data context and parse state are
					// refreshed.
					if (isAspNetCallbackRequest &&
						_mode != RuleEditorMode.DecisionTable)
					{
						// editor rendering was managed in callback handler
						return id;
					}

					// Clears any children left from an earlier build before the new layout is
					// added.
					Controls.Clear();		

					#region Rule editor init
					{
						if (_mode == RuleEditorMode.DecisionTable)
						{
							_ruleEditorControl = null;
							_rulePanel = new Panel();
							_rulePanel.ID = "RuleEditorPanel";
							// The two assignments combine into the ID
							// "RuleEditorPanelRuleEditorContainer".
							_rulePanel.ID += "RuleEditorContainer";

                            if (this._editorCustomIdentifier != null)
                            {
                                // The custom identifier goes to the iframe, so its client-side ids
                                // follow the decision table's naming.
                                _ruleEditorControl = new RuleEditorIFrame(0, this._editorCustomIdentifier);
                            }
                            else
                            {
                                _ruleEditorControl = new RuleEditorIFrame(0);
                            }
							
							_ruleEditorControl.Width = Unit.Percentage(100);
							if (this._DtEditionMode == DtRuleEditionMode.Monoline)
							{
								_ruleEditorControl.CssClass = "ruleEditorEmbeddedMonoline";
							}
							else
							{
								_ruleEditorControl.CssClass = "ruleEditorEmbeddedMultiline";
							}
							_ruleEditorControl.DisplayScrollbars = true;
							_rulePanel.CssClass = "ilog-ruleEditor-dtEmbedded";
							_rulePanel.Controls.Add(_ruleEditorControl);
							Controls.Add(_rulePanel);
						}
						else
						{
							Panel ruleEditorPanel = new Panel();
							ruleEditorPanel.ID = "ruleEditor";
							ruleEditorPanel.CssClass = "ilog-ruleEditor-editorContainer";
                            // A pixel width is written with "px" and any other unit with "%". For
                            // example, 700 pixels gives "700px" and Unit.Percentage(80) gives
                            // "80%".
                            ruleEditorPanel.Style.Add("width",
                                                      (Width.Type == UnitType.Pixel) ? Width.Value + "px" : Width.Value + "%");
							
							#region Control rendering

							#region Toolbar

							// The toolbar appears only for editable rules, and it sits in its own
							// layer above the editor box.
							if (!IsReadOnly && DisplayToolbar)
							{
								_toolbar = new RuleEditorToolbar(this.EnableAutoCompletionOnStartup, _useSentenceCompletion);

								Panel tbLayer = new Panel();
								tbLayer.CssClass = "ilog-ruleEditor-toolbarLayer";

								tbLayer.Controls.Add(_toolbar);
								
								ruleEditorPanel.Controls.Add(tbLayer);
							}
							#endregion

							#region Editor Box
								
							_ruleEditorControl = null;
							// The stand-alone frame takes the control's Width and Height, which
							// were already defaulted to 700 by 350 pixels above.
							_ruleEditorControl = new RuleEditorIFrame(0);
							_ruleEditorControl.Width = Width;
							_ruleEditorControl.Height = Height;
							_ruleEditorControl.BorderStyle = "0px";
							ruleEditorPanel.Controls.Add(_ruleEditorControl);
								
							#endregion

							#region StatusBar
					
							// The status bar is likewise left out for read-only rules and is
							// placed below the editor box.
							if (!IsReadOnly && DisplayStatusBar)
							{
								_statusBar = new RuleEditorStatusBar(true);

								Panel stbLayer = new Panel();
								stbLayer.CssClass = "ilog-ruleEditor-statusBarLayer";
						
								stbLayer.Controls.Add(_statusBar);
						
								ruleEditorPanel.Controls.Add(stbLayer);
							}

							#endregion

							#region Problem list

							if (DisplayProblemList)
							{
								Panel problemListLayer = new Panel();
								problemListLayer.CssClass = "ilog-ruleEditor-problemListLayer";

								// The same problem-list instance built above is placed last in the
								// container.
								problemListLayer.Controls.Add(_problemList);

								ruleEditorPanel.Controls.Add(problemListLayer);
							}

							#endregion

							#endregion			
						
							Controls.Add(ruleEditorPanel);
						}
					}
					#endregion Rule editor init
				}
				else
				{
					if (isAspNetCallbackRequest)
					{
						return id;
					}
				}
			}
			#region HiddenFieldInit

			// Static resources are registered only in StandAlone mode. The dtEmbedded argument
			// therefore evaluates to false, and the decision-table stylesheet is not added by this
			// call.
			if (_mode == RuleEditorMode.StandAlone 
				&& p != null				
				&& p.ClientScript != null)
			{
				RegisterStaticResources(p, _mode == RuleEditorMode.DecisionTable);
			}
			if (id != Guid.Empty)
			{

				// Uses the server ID here, not ClientID. Render replaces this field with one keyed
				// by ClientID when no custom identifier is set.
				string ctrlField = String.IsNullOrEmpty(this._editorCustomIdentifier) ? this.ID : this._editorCustomIdentifier;

				ctrlField = ctrlField + '_' + _boundGuidFieldSuffix;

				// Quotes in the value are escaped with a backslash before it is placed in the
				// attribute.
				string htmlHiddenFieldFollowingText = "<input type=\"hidden\" id=\""
					+ ctrlField
					+"\" value=\""
					+ _boundGuidValue.ToString().Replace("\"", "\\\"")
					+"\" />";
				_boundGuidHiddenField = new LiteralControl(htmlHiddenFieldFollowingText);
				Controls.Add(_boundGuidHiddenField);				
			}
			#endregion HiddenFieldInit

			return id;
		}
        #region Additional images to embed
        internal static Image GetImageError(Page page)
		{
			// Both message images share the CSS class ilog-dt-message-image and differ only in the
			// embedded resource used.
			return GetImage(page, "ilog-dt-message-image", CImageMessageError);
		}
		
		internal static Image GetImageWarning(Page page)
		{
			return GetImage(page, "ilog-dt-message-image", CImageMessageWarning);
		}

		#region Helper

		/// <summary>
		/// The image URL is resolved when the image is created, through GetImageUrl.
		/// </summary>
		protected static Image GetImage(Page page, string cssClass, string fileName)
      {
			return new Image
			{
				CssClass = cssClass,
				ImageUrl = GetImageUrl(page, fileName)
			};
      }

      internal static string GetImageUrl(Page page, string image)
      {
			// A null page gives an empty URL instead of a resource link, so the image has no
			// source.
			if (page == null) {
				return string.Empty;
			}
			return page.ClientScript.GetWebResourceUrl(typeof(RuleEditor), image);
		}
		#endregion

		#region Trigger Events



		void OnQueryParserConfiguration(QueryParserConfigurationEventArgs e)
		{
			// Each raiser checks for subscribers first, so a build with no handler leaves the args
			// empty and the defaults take over.
			if (QueryParserConfiguration != null)
			{
				QueryParserConfiguration(this, e);
			}
		}
		
		void OnQueryBRLParserInput(QueryBRLParserInputEventArgs e)
		{
			if (QueryBRLParserInput != null)
			{
				QueryBRLParserInput(this, e);
			}
		}

		void OnQueryPredictionConfiguration(QueryPredictionConfigurationEventArgs e)
		{
			if (QueryPredictionConfiguration != null)
			{
				QueryPredictionConfiguration(this, e);
			}
		}

		#endregion

		#endregion
		/// <summary>
		/// Emits the client script that creates and starts the browser editor, then renders the
		/// child controls. Each render makes a new client variable name, "editor" followed by a
		/// guid with no dashes, which is a valid script identifier because it starts with a letter.
		/// That name is given to the toolbar, status bar and problem list so their script can reach
		/// the same editor object.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			string componentClientSideIdentifier = "editor" + Guid.NewGuid().ToString("N");
			if (page != null && this._readOnlyRule != null)
			{				
				// This block creates a client editor object bound to the read-only literal's
				// ClientID, without the callback wiring added in the main block.
				DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(RuleEditorClientInputParameters));

				RuleEditorClientInputParameters inputParameters = GetClientInputParameters(false, this._culture);
				inputParameters.EditorFieldId = this._readOnlyRule.ClientID;
				inputParameters.IsReadOnly = this.IsReadOnly;
				inputParameters.SelfVariableId = componentClientSideIdentifier;
				string controlArgumentsAsString = "";
				using (MemoryStream memoryStream = new MemoryStream())
				{
					serializer.WriteObject(memoryStream, inputParameters);
					StreamReader streamReader = new StreamReader(memoryStream);
					memoryStream.Position = 0;
					// The serializer writes JSON into the stream. The stream is rewound before
					// reading, otherwise ReadToEnd would return nothing.
					controlArgumentsAsString = streamReader.ReadToEnd() ?? "";
				}
				this.EditorClientSideIdentifier = componentClientSideIdentifier;

				// client side script element that allows page developer to access rule editor JS in order to add its own instrumentation
				string customJsEditorScriptDefinition = String.Format(
					"<script type=\"text/javascript\"> var {0} = new Ilog.RuleEditor('{1}'); ", 
					componentClientSideIdentifier, 
					controlArgumentsAsString.Replace("'", "&splquot;"));

				page.ClientScript.RegisterStartupScript(this.GetType(), 
					String.Format("EditorInit#{0}", this._readOnlyRule.ClientID), 
					customJsEditorScriptDefinition);
			}
			// The main init script needs the editor iframe and parsed HTML. Both are missing when
			// no rule was bound or its Body could not be read.
			if (page != null
				&& this._ruleEditorControl != null
				&& HtmlText != null)
			{
				string followingFormField = "boundGuid";
				string followingForeignKeyValue = null;
				if (String.IsNullOrEmpty(this._editorCustomIdentifier))
				{
					// By render time the hidden field's ClientID includes its naming containers.
					// The field is rebuilt with that id so the client can find it, replacing the
					// ID-based one from CreateChildControls.
					string updatedBoundGuidHiddenFieldClientId = String.Copy(this._boundGuidHiddenField.ClientID);
					string htmlHiddenFieldFollowingText = String.Format(
						"<input type=\"hidden\" id=\"{0}\" value=\"{1}\" />",
						updatedBoundGuidHiddenFieldClientId,
						_boundGuidValue.ToString().Replace("\"","\\\""));
					Controls.Remove(_boundGuidHiddenField);
					this._boundGuidHiddenField = new LiteralControl(htmlHiddenFieldFollowingText);
					Controls.Add(_boundGuidHiddenField);
					followingForeignKeyValue = updatedBoundGuidHiddenFieldClientId;
				}
                else
                {
                    // With a custom identifier, the id is computed the same way
                    // CreateChildControls built it, so no rebuild is needed.
                    followingForeignKeyValue = this._editorCustomIdentifier + '_' + _boundGuidFieldSuffix;
                }

				this.EditorClientSideIdentifier = componentClientSideIdentifier;				

				// The child tool controls get the client variable name so their script calls the
				// same editor object.
				if (this._statusBar != null)
				{
					this._statusBar.EditorClientSideIdentifier = componentClientSideIdentifier;
				}
				if (this._problemList != null)
				{
					this._problemList.EditorReference = componentClientSideIdentifier;
				}

				#region Render startup init script

				RuleEditorClientInputParameters controlArguments 
					= GetClientInputParameters(false, this._culture);
				controlArguments.UseSentenceCompletion = this._useSentenceCompletion;
				controlArguments.AutoCompletionEnabledAtStartup = this.EnableAutoCompletionOnStartup;
                controlArguments.PbListFieldId = "";
                // Points the client at the handler URL registered in RegisterStaticResources.
                controlArguments.ServiceUrl = _httpHandlerUrl;
                controlArguments.StyleSheetUrl = page.ClientScript.GetWebResourceUrl(this.GetType(), "ILOG.Rules.Web.Blx.Resources.RuleEditor.css");
                controlArguments.CustomFieldKey = followingFormField;
                controlArguments.CustomFieldReference = followingForeignKeyValue;
                // The client editor attaches to the iframe by its final ClientID.
                controlArguments.EditorFieldId = _ruleEditorControl.ClientID;
                // Double quotes in the initial HTML become &quot; before serialization.
                controlArguments.InitialText = controlArguments.InitialText.Replace("\"", "&quot;");
                controlArguments.SelfVariableId = componentClientSideIdentifier;
				
				DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(RuleEditorClientInputParameters));				
				string controlArgumentsAsString = "";
				using (MemoryStream memoryStream = new MemoryStream())
				{
				    serializer.WriteObject(memoryStream, controlArguments);
				    StreamReader streamReader = new StreamReader(memoryStream);
				    memoryStream.Position = 0;
				    controlArgumentsAsString = streamReader.ReadToEnd() ?? "";
				}

				// The toolbar learns both the iframe id and the client variable name before it
				// produces its script statement.
				if (this._toolbar != null)
				{
					this._toolbar.RuleEditorIdentifier = _ruleEditorControl.ClientID;
					this._toolbar.RuleEditorClientSideIdentifier = componentClientSideIdentifier;
				}
                // Builds a script assignment that adds a save function to the client object. It
                // clears __theFormPostData and calls WebForm_InitCallback so the form fields are
                // gathered afresh, then starts an asynchronous ASP.NET callback whose context
                // argument is the client variable. The refresh and prediction functions also call
                // PrepareAspNetCallback first.
                string customPostBackFunctionSendSaveRequest = String.Format(
                        "{0}.SendEditorSaveRequestWithAspNetCallback = function(xmlToPost) {{ __theFormPostData = ''; WebForm_InitCallback(); {1}; }}; ",
                        componentClientSideIdentifier,
                        page.ClientScript.GetCallbackEventReference(this, 
                            " Ilog.RuleEditor.CallbackManagement.GetClientCallbackArgumentForRequest(Ilog.Constants.RuleEditorConstants.CallbackStringRequestTypeSaveRule, xmlToPost) ", 
                            "Ilog.RuleEditor.CallbackManagement.OnSaveSuccessfulResponseReceived", " " + componentClientSideIdentifier + " ", 
                            "Ilog.RuleEditor.CallbackManagement.OnSaveErrorResponseReceived", true));
                string customPostBackFunctionRefreshRequest = String.Format(
                        "{0}.SendEditorRefreshRequestWithAspNetCallback = function(xmlToPost) {{ {0}.PrepareAspNetCallback(xmlToPost); __theFormPostData = ''; WebForm_InitCallback(); {1}; }}; ",
                        componentClientSideIdentifier,
                        page.ClientScript.GetCallbackEventReference(this, 
                            " Ilog.RuleEditor.CallbackManagement.GetClientCallbackArgumentForRequest(Ilog.Constants.RuleEditorConstants.CallbackStringRequestTypeRefreshEditor, xmlToPost) ", 
                            "Ilog.RuleEditor.CallbackManagement.OnEditorRefreshSuccessfulResponseReceived", " " + componentClientSideIdentifier + " ", 
                            "Ilog.RuleEditor.CallbackManagement.OnEditorRefreshErrorResponseReceived", true));
                string customPostBackFunctionGetPredictionsRequest = String.Format(
                        "{0}.SendEditorGetPredictionsRequestWithAspNetCallback = function(xmlToPost) {{ {0}.PrepareAspNetCallback(xmlToPost); __theFormPostData = ''; WebForm_InitCallback(); {1}; }}; ",
                        componentClientSideIdentifier,
                        page.ClientScript.GetCallbackEventReference(this, 
                            " Ilog.RuleEditor.CallbackManagement.GetClientCallbackArgumentForRequest(Ilog.Constants.RuleEditorConstants.CallbackStringRequestTypeGetPredictions, xmlToPost) ", 
                            "Ilog.RuleEditor.CallbackManagement.OnGetPredictionsSuccessfulResponseReceived", " " + componentClientSideIdentifier + " ", 
                            "Ilog.RuleEditor.CallbackManagement.OnGetPredictionsErrorResponseReceived", true));

				// The init function's name includes the client variable name, so several editors
				// on one page do not clash.
				string followingJsInitMethod = "Ilog_Init" + componentClientSideIdentifier;

				string toolbarConfiguration = (this._toolbar != null) ? this._toolbar.GetScriptStatement() : "";

				// Braces are doubled because of String.Format. The object is created inside a try
				// block, and a creation error is printed through the client debugger.
				string initScriptStatement = string.Format( 
					"<script type=\"text/javascript\"> try {{ var {0} = new Ilog.RuleEditor('{2}'); }} catch(ex){{ Ilog.Debug.RuleEditorDebugger.PrintDebug('Rule editor instanciation error : '+ex.message); }} function {1}(){{/* try {{*/ ",
					componentClientSideIdentifier ,
					followingJsInitMethod ,
					controlArgumentsAsString.Replace("'", "&splquot;"));

				// The init function runs on the window load event. It checks canPerformInit, calls
				// init, applies the toolbar statement, adds the three callback functions, and
				// registers the status bar when that helper exists.
				initScriptStatement += string.Format(
					" if( {0} && {0}.canPerformInit === true ){{ {0}.init('{0}'); {3} {1} {4} {5} if( Ilog.Utilities.RegisterStatusBar  ){{ Ilog.Utilities.RegisterStatusBar({0}); }} }} else {{ alert('impossible'); }} /*}}catch(ex){{ try{{ Ilog.Debug.RuleEditorDebugger.PrintDebug('Rule editor init error : '+ex.message); }} catch(exc){{ alert('exc: '+ext.message); }} }} */ }} Ext.EventManager.addListener(window, \"load\", function(e){{ {2}(); }}); </script>",
					componentClientSideIdentifier,
					customPostBackFunctionSendSaveRequest,
					followingJsInitMethod, 
					toolbarConfiguration,
					customPostBackFunctionRefreshRequest,
					customPostBackFunctionGetPredictionsRequest);

				// The key includes the iframe's ClientID. Registering again under the same type
				// and key is ignored, so one script is kept per editor frame.
				page.ClientScript.RegisterStartupScript(this.GetType(), "EditorInit#" + _ruleEditorControl.ClientID, initScriptStatement);

				#endregion
			}
			// Calling RenderContents directly writes only the children, without the control's own
			// outer tag.
			RenderContents(writer);
		}

		#region ICallbackEventHandler
        
        /// <summary>
        /// Produces the JSON answer to a client callback, after RaiseCallbackEvent has decoded the
        /// request. It first makes sure a data context exists, by loading it from the cache or
        /// rebuilding it through child controls and data binding. A request with no bound guid gets
        /// an error response with code -1. A save request writes the new text into the cached rule
        /// document and updates the data source. Every other request type goes to
        /// RuleEditorServerRequestProcessor.
        /// </summary>
        string ICallbackEventHandler.GetCallbackResult()
    	{
    		LoadDataContext(_dataSourceCacheEnabled);
            if (_dataContext == null
                || _dataContext.Document == null)
            {
                EnsureChildControls();
                // EnsureChildControls may already have bound the data; binding is forced here only
                // if the context is still missing.
                if (_dataContext == null)
                {
                    EnsureDataBound();
                }            
            }

            string editorBoundGuid = null;
            if (this._callbackRequest != null
                && _callbackRequest.CustomArgs != null
                && _callbackRequest.CustomArgs.Count > 0)
            {
                string[] customArgs = _callbackRequest.CustomArgs[0];
                if (customArgs.Length > 1)
                {
                    editorBoundGuid = customArgs[1];
                }
            }
            bool isThereAGuidProblem = false;
            string guidProblemMessage = "";
            // The guid is read from the second entry of the first CustomArgs array. A missing or
            // empty value fails the request before any save or processing happens.
            if (string.IsNullOrEmpty(editorBoundGuid))
            {
                isThereAGuidProblem = true;
                guidProblemMessage = "no guid found in request"; 
            }
            if (isThereAGuidProblem)
            {
                string customTimeStamp = "";
                string customControlReference = "";
                if (this._callbackRequest != null)
                {
                    customTimeStamp =  this._callbackRequest.TimeStamp ?? "";
                    customControlReference = this._callbackRequest.EditorControlReference ?? "";
                }

                // Code -1 marks an error. The timestamp and control reference are echoed back,
                // empty when absent, so the client can match the response to its request.
                RuleEditorServerResponse response =
                    new RuleEditorServerResponse(-1, guidProblemMessage, customControlReference, customTimeStamp);

                DataContractJsonSerializer responseSerializer = new DataContractJsonSerializer(typeof(RuleEditorServerResponse));

                using (MemoryStream outputStream = new MemoryStream())
                {
                    responseSerializer.WriteObject(outputStream, response);

                    outputStream.Position = 0;

                    StreamReader streamReader = new StreamReader(outputStream);

                    string communicationRes = streamReader.ReadToEnd();

                    return communicationRes;                    
                }
            }
    	    
			if (this._callbackRequestType == RuleEditorServerRequestType.RequestTypeSave)
			{
				RuleEditorServerRequestSaveRule callbackRequestSaveRule = this._callbackRequest as RuleEditorServerRequestSaveRule;

				bool updateSucceeded = false;

				try
				{
					if (this._dataContext == null || this._dataContext.Document == null)
					{
						throw new Exception("document to update could not be retrieved");
					}

					XmlDocument ruleDocument = this._dataContext.Document;

					XmlElement documentElement = ruleDocument.DocumentElement;

					XmlNode ruleBody = null;

					// GetElementsByTagName matches by qualified name, so a Body element in the
					// rule's default namespace is found by the bare name.
					if (documentElement.GetElementsByTagName("Body").Count > 0)
					{
						ruleBody = documentElement.GetElementsByTagName("Body")[0];
					}
					if (ruleBody != null && ruleBody.ChildNodes.Count > 0)
					{
						// Replaces the first child of Body with a CDATA section holding the posted
						// text. A Body with no children does not match this branch and gets an
						// error response.
						ruleBody.ReplaceChild(ruleDocument.CreateCDataSection(callbackRequestSaveRule.RuleText),
							ruleBody.ChildNodes[0]);
						// A failed data-source update is turned into an exception, so it reaches
						// the error response below.
						if (!this.SaveRuleElement(documentElement))
						{
							throw new Exception("rule element could not be updated");
						}
						updateSucceeded = true;
					}
					else
					{
						updateSucceeded = false;
						throw new Exception("No Body node found in document");
					}
				}
				catch (Exception ex)
				{
					// Every failure in the save path is reported with this prefix and the
					// exception's message.
					guidProblemMessage = "Save could not be completed : " + ex.Message;
				}

				if (!updateSucceeded)
				{
					string customTimeStamp = "";
                    string customControlReference = "";
					if (this._callbackRequest != null)
					{
					    customTimeStamp =  this._callbackRequest.TimeStamp ?? "";
					    customControlReference = this._callbackRequest.EditorControlReference ?? "";
					}

					RuleEditorServerResponse response =
						new RuleEditorServerResponse(-1, guidProblemMessage, customControlReference, customTimeStamp);

					DataContractJsonSerializer responseSerializer = new DataContractJsonSerializer(typeof(RuleEditorServerResponse));

					using (MemoryStream outputStream = new MemoryStream())
					{
						responseSerializer.WriteObject(outputStream, response);

						StreamReader streamReader = new StreamReader(outputStream);

						outputStream.Position = 0;

						string communicationRes = streamReader.ReadToEnd();

						return communicationRes;                        
					}
				}

				{
					string customTimeStamp = "";
                    string customControlReference = "";
					if (this._callbackRequest != null)
					{
					    customTimeStamp = this._callbackRequest.TimeStamp ?? "";
					    customControlReference = this._callbackRequest.EditorControlReference ?? "";
					}

					// Code 0 marks a successful save.
					RuleEditorServerResponse response = new RuleEditorServerResponse(0, "save successful", customControlReference, customTimeStamp);

					DataContractJsonSerializer responseSerializer = new DataContractJsonSerializer(typeof(RuleEditorServerResponse));

					using (MemoryStream outputStream = new MemoryStream())
					{
						responseSerializer.WriteObject(outputStream, response);
						
						outputStream.Position = 0;
						
						StreamReader streamReader = new StreamReader(outputStream);
						
						string communicationRes = streamReader.ReadToEnd();                        

						streamReader.Close();

						return communicationRes;
					}
				}
			}

			// Uses this.Page, not the fallback page, so a hosting page is needed here. The raw
			// body, the page encoding and the cached context are passed on.
			RuleEditorServerRequestProcessor processor = new RuleEditorServerRequestProcessor(this.Page);
			string callbackResult =
				processor.ProcessRequest(this._callbackRequestType, this._callbackRequestBody, Encoding.GetEncoding(this.Page.CodePage), this._dataContext);
            return callbackResult;
    	}
        
        /// <summary>
        /// Decodes the outer callback envelope and fills the two ref arguments. If the input does
        /// not deserialize, both are left untouched. If the envelope has a known type but no
        /// RequestBody, the whole input is used as the body. For example, {"RequestType":…} with no
        /// body passes the entire text on.
        /// </summary>
        internal static void IdentifyCallbackRequest(string input, Encoding encoding, ref RuleEditorServerRequestType callbackRequestType, ref String callbackRequestBody)
    	{
            DataContractJsonSerializer callbackRequestSerializer = new DataContractJsonSerializer(typeof(RuleEditorClientCallbackServerRequest));

            RuleEditorClientCallbackServerRequest incomingCallbackRequest;

            using (MemoryStream inputStreamBuffer = new MemoryStream(encoding.GetBytes(input)))
            {
                incomingCallbackRequest = callbackRequestSerializer.ReadObject(inputStreamBuffer) as RuleEditorClientCallbackServerRequest;
            }

    	    if (incomingCallbackRequest == null)
    	    {
    	        return;
    	    }

            callbackRequestType = incomingCallbackRequest.RequestType;
            if (incomingCallbackRequest.RequestBody == null
    	        && callbackRequestType != RuleEditorServerRequestType.Unknown)
    	    {
    	        callbackRequestBody = input;

    	        return;
    	    }

            callbackRequestBody = incomingCallbackRequest.RequestBody;

    	    return;
    	}

    	/// <summary>
    	/// ASP.NET calls this before GetCallbackResult. The envelope is decoded only if
    	/// CreateChildControls did not already do so. The body is then decoded either as a save
    	/// request or as a general request, depending on the type.
    	/// </summary>
    	void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
		{
            if (this._callbackRequestType == RuleEditorServerRequestType.Unknown)
            {
                IdentifyCallbackRequest(eventArgument, Encoding.GetEncoding(page.CodePage), ref this._callbackRequestType, ref this._callbackRequestBody);
            }

			if (this._callbackRequestType == RuleEditorServerRequestType.RequestTypeSave)
			{
				DataContractJsonSerializer requestBodySerializer = new DataContractJsonSerializer(typeof(RuleEditorServerRequestSaveRule));

				// A save body is decoded as RuleEditorServerRequestSaveRule, which is the type
				// GetCallbackResult casts back to when it reads RuleText.
				using (MemoryStream inputStreamBuffer = new MemoryStream(Encoding.GetEncoding(page.CodePage).GetBytes(this._callbackRequestBody)))
				{
					this._callbackRequest = requestBodySerializer.ReadObject(inputStreamBuffer) as RuleEditorServerRequestSaveRule;
				}
			}
			else
			{
				DataContractJsonSerializer requestBodySerializer = new DataContractJsonSerializer(typeof(RuleEditorServerRequest));

				using (MemoryStream inputStreamBuffer = new MemoryStream(Encoding.GetEncoding(page.CodePage).GetBytes(this._callbackRequestBody)))
				{
					this._callbackRequest = requestBodySerializer.ReadObject(inputStreamBuffer) as RuleEditorServerRequest;
				}
			}
			return;
		}

		#endregion
		
		#region PUBLIC method	
		#region EXPOSE SERVER EVENT TO CLIENT SIDE
        #region Save

        /// <summary>
        /// Persists the element only when the request's bound guid parses to a non-empty Guid; a
        /// malformed string makes the Guid constructor throw. The update is keyed by the data
        /// source's selected rule id, not by the posted guid. Returns whether one rule element was
        /// updated.
        /// </summary>
        private bool SaveRuleElement(XmlElement element) 
		{
			// Set by the update callback. It stays false when the guid check fails or when the
			// view does not call the callback before Update returns.
			bool actualizado = false;
			object customArgument = null;
			// retrieve custom object initialized in the custom element tag rendering		      
			if (this._callbackRequest != null
				&& _callbackRequest.CustomArgs != null
				&& _callbackRequest.CustomArgs.Count > 0)
			{
				string[] customArgs = _callbackRequest.CustomArgs[0];
				if (customArgs.Length > 1)
				{
					customArgument = customArgs[1];
				}
			}
			if(customArgument != null
				&& new Guid(customArgument as String) != Guid.Empty)
			{
				RuleDataSource rds = RetrieveDataSource() as RuleDataSource;

				IDataSource ids = rds as IDataSource;

				// Targets the named view. The row is identified by "Uuid" and the new XML goes in
				// the "XmlElement" field.
				DataSourceView rdsView = ids.GetView("RuleElementListDataSourceView");

				IDictionary identificationValues = new HybridDictionary();

				identificationValues.Add("Uuid", rds.SelectedRuleElementID.ToString());

				IDictionary updateData = new HybridDictionary();
				updateData.Add("XmlElement", element.OuterXml);
			   
				// The result comes only from the callback's affected-record count.
				rdsView.Update(identificationValues,
							   updateData,
							   null,
							   (affectedRecords, ex) => actualizado = SaveRuleElementUpdate(affectedRecords, ex));
			}
			return actualizado;
		}

		private bool SaveRuleElementUpdate(int affectedRecords, Exception ex)
		{
			// Exactly one affected row counts as success, so 0 or 2 both give false. An exception
			// passed in does not change the result.
			bool retVal = affectedRecords == 1;
			return retVal;
		}
		#endregion


		#endregion
        #region Add tool rendering control in toolbar or in status bar

		/// <summary>
		/// Add a control to the default status bar.
		/// </summary>
		/// <param name="tokenRenderingControl">The control to add to the status bar.</param>
		[Obsolete("This member will be removed from future versions. Token model is not used anymore"), EditorBrowsable(EditorBrowsableState.Never)]
		public void AddTokenRenderingControl(Control tokenRenderingControl)
		{
		}

		/// <summary>
		/// Add a control to the Controls layer
		/// </summary>
		/// <param name="control">The control to add.</param>
		[Obsolete("This member will be removed from future versions. Token model is not used anymore"), EditorBrowsable(EditorBrowsableState.Never)]
		public void AddTokenLayoutControl(Control control)
		{
		}

		#endregion
		#endregion
	}
}
