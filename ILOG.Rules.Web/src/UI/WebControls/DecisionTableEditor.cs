/*
 * ASP.NET data-bound control that edits the single decision table selected in a RuleDataSource,
 * keeping all settings in one DTContext. Binding runs PerformSelect, then
 * OnDataSourceViewCallback, then PerformDataBinding. There, the row whose Uuid matches the
 * selected element is loaded or initialised into the context and a session is opened. The bound
 * Guid is saved in ViewState, and OnLoad on later requests uses it to rebuild the same state.
 * Render prints a read-only table, or saves the context and emits the table plus a startup script
 * carrying a JSON response list and a callback hook. Client callbacks arrive through
 * RaiseCallbackEvent and GetCallbackResult and are passed to Handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security.Permissions;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design.WebControls;
using System.Web.UI.WebControls;
using ILOG.Rules.Web.Dtx.WebForms;
using System.Runtime.Serialization.Json;

namespace ILOG.Rules.Web.UI.WebControls
{
    /// <summary>
    /// DecisionTableEditor is an ASP.NET web control that acts as a view to a decision table asset. It renders the decision table and handles user interaction through RuleDataSource control.
    /// <para>
    /// DecisionTableEditor uses DataSource as the source of the decision tables to render.
    /// </para>
    /// </summary>
    [ToolboxData("<{0}:DecisionTableEditor runat=server></{0}:DecisionTableEditor>")]
    [Designer(typeof(DecisionTableDesigner))]
    [DefaultProperty("DataSourceID")]
    [ToolboxBitmap(typeof(RuleEditor), "Resources.DecisionTableEditor.bmp")]
    [AspNetHostingPermission(SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)]
    [AspNetHostingPermission(SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)]
    public class DecisionTableEditor : DataBoundControl, INamingContainer, ICallbackEventHandler
    {
        /// <summary>
        /// Gets and sets the paging feature of the <c>DecisionTableEditor</c>. If set to true, the decision table will display a select list of pages. 
        /// </summary>
        [LocalizedDescription("DecisionTableEditor_AllowPagingDescription")]
        [LocalizedDisplayName("DecisionTableEditor_AllowPagingDisplayName")]
        [LocalizedCategory("Paging")]
        [Browsable(true)]
        public bool AllowPaging
        {
            // Like the other panel and paging settings, this value is stored only in _cx, not in
            // this control's ViewState.
            get
            {
                return _cx.AllowPaging;
            }
            set
            {
                _cx.AllowPaging = value;
            }
        }

        /// <summary>
        /// Gets and sets the size of pages per user demand
        /// </summary>
        [LocalizedDescription("DecisionTableEditor_PageSizeDescription")]
        [LocalizedDisplayName("DecisionTableEditor_PageSizeDisplayName")]
        [LocalizedCategory("Paging")]
        [Browsable(true)]
        public int PageSize
        {
            get
            {
                return _cx.PageSize;
            }
            set
            {
                _cx.PageSize = value;
            }
        }

        /// <summary>
        /// Gets whether the task list of this <c>DecisionTableEditor</c> is displayed or not
        /// </summary>
        [LocalizedDescription("DecisionTableEditor_ShowTaskListDescription")]
        [LocalizedDisplayName("DecisionTableEditor_ShowTaskListDisplayName")]
        [LocalizedCategory("Panel")]
        [Browsable(true)]
        public bool ShowTaskList
        {
            get
            {
                return _cx.ProblemListVisible;
            }
            set
            {
                _cx.ProblemListVisible = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool TaskListExpanded
        {
            get
            {
                // Read-only; returns the context's IsProblemListCollapse value unchanged, as
                // RulesExpanded and PreConditionsExpanded do for their panels.
                return _cx.IsProblemListCollapse;
            }
        }

        /// <summary>
        /// Gets whether the rule view panel of this <c>DecisionTableEditor</c> is displayed or not.
        /// </summary>
        [LocalizedDescription("DecisionTableEditor_ShowRulesDescription")]
        [LocalizedDisplayName("DecisionTableEditor_ShowRulesDisplayName")]
        [LocalizedCategory("Panel")]
        [Browsable(true)]
        public bool ShowRules
        {
            get
            {
                return _cx.RuleViewVisible;
            }
            set
            {
                _cx.RuleViewVisible = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool RulesExpanded
        {
            get
            {
                return _cx.IsRuleViewCollapse;
            }
        }

        /// <summary>
        /// Gets whether the pre-condition panel of this <c>DecisionTableEditor</c> is displayed or not.
        /// </summary>
        [LocalizedDescription("DecisionTableEditor_ShowPreConditionsDescription")]
        [LocalizedDisplayName("DecisionTableEditor_ShowPreConditionsDisplayName")]
        [LocalizedCategory("Panel")]
        [Browsable(true)]
        public bool ShowPreConditions
        {
            get
            {
                return _cx.PreconditionsVisible;
            }
            set
            {
                _cx.PreconditionsVisible = value;
            }
        }

        /// <summary>
        /// Gets or sets whether preconditions are read-only for the table editor.
        /// </summary>
        [LocalizedDescription("DecisionTableEditor_PreConditionsReadOnlyDescription")]
        [LocalizedDisplayName("DecisionTableEditor_PreConditionsReadOnlyDisplayName")]
        [LocalizedCategory("Panel")]
        [Browsable(true)]
        public bool PreConditionsReadOnly
        {
            get { return _cx.PreConditionsReadOnly; }
            set { _cx.PreConditionsReadOnly = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool PreConditionsExpanded
        {
            get
            {
                return _cx.IsPreConditionsCollapse;
            }
        }

        /// <summary>
        /// Gets or sets whether structure is read-only for the table editor.
        /// </summary>
        [LocalizedDescription("DecisionTableEditor_StructureReadOnlyDescription")]
        [LocalizedDisplayName("DecisionTableEditor_StructureReadOnlyDisplayName")]
        [LocalizedCategory("Panel")]
        [Browsable(true)]
        public bool StructureReadOnly
        {
            get { return _cx.StructureReadOnly; }
            set { _cx.StructureReadOnly = value; }
        }

        /// <summary>
        /// With DataSourceID the standard GetData view is used; otherwise a RuleDataSource assigned
        /// to DataSource gives its default view, named by the empty string, and any other source
        /// falls back to GetData.
        /// </summary>
        private DataSourceView RetrieveData()
        {
            if (IsBoundUsingDataSourceID)
            {
                return GetData();
            }
            else
            {
                RuleDataSource r = GetDataSource() as RuleDataSource;
                if (r != null)
                {
                    return ((IDataSource)r).GetView(String.Empty);
                }
                else
                {
                    return GetData();
                }
            }
        }

        /// <summary>
        /// Without DataSourceID, the DataSource object is validated and then cast, so the result is
        /// null when it is not an IDataSource.
        /// </summary>
        private IDataSource RetrieveDataSource()
        {
            if (IsBoundUsingDataSourceID)
            {
                return GetDataSource();
            }
            else
            {
                object dataSource = DataSource;
                ValidateDataSource(dataSource);
                return dataSource as IDataSource;
            }
        }

        /// <summary>
        /// When bound through the DataSource property, DataBinding is raised here before the
        /// select; with DataSourceID it is raised inside the select callback instead.
        /// </summary>
        protected override void PerformSelect()
        {
            if (!IsBoundUsingDataSourceID)
            {
                OnDataBinding(EventArgs.Empty);
            }

            // Get data view and call select using this, more efficient
            DataSourceView data = GetData();
            data.Select(DataSourceSelectArguments.Empty,
                new DataSourceViewSelectCallback(OnDataSourceViewCallback));

            // The bound state is recorded after the select returns, so the callback has already
            // rebuilt the children by then.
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
            // We must be bound
            PerformDataBinding(data);
        }

        protected override void PerformDataBinding(IEnumerable retrievedData)
        {
            base.PerformDataBinding(retrievedData);

            // Old children and their view state are discarded first, and tracking is turned on so
            // the _BoundGuid entry written below is persisted.
            Controls.Clear();
            ClearChildViewState();
            TrackViewState();

            Guid boundGuid = CreateChildControls(retrievedData);

            ChildControlsCreated = true;
            // Stored as a string; Guid.Empty when no row matched, which OnLoad treats as nothing
            // bound.
            ViewState["_BoundGuid"] = boundGuid.ToString();
        }

        /// <summary>
        /// Postback path: rebuilds the context state from fresh data without writing ViewState
        /// again.
        /// </summary>
        private void OnCreateChildCallback(IEnumerable data)
        {
            CreateChildControls(data);
            ChildControlsCreated = true;
        }

        private Guid CreateChildControls(IEnumerable data)
        {
            // Rows are examined only when the data is a DataView and the source is a
            // RuleDataSource; otherwise boundGuid stays Empty and _boundToDecisionTable keeps its
            // current value.
            DataView dv = data as DataView;
            RuleDataSource ds = RetrieveDataSource() as RuleDataSource;
            Guid boundGuid = Guid.Empty;

            // Get the ArtifactId from data source
            if (dv != null && ds != null)
            {
                Guid guid;
                foreach (DataRowView drv in dv)
                {
                    // The Uuid column must hold a Guid string; any other type fails the cast, and
                    // a malformed string makes the Guid constructor throw FormatException.
                    guid = new Guid((String)drv["Uuid"]);
                    if (guid == ds.SelectedRuleElementID)
                    {
                        // A saved context is loaded first, decoded with the request encoding; only
                        // when that fails is it initialised from the data source, whose result
                        // decides whether the editor counts as bound.
                        if (!_cx.Load(guid, Page.Request.ContentEncoding))
                        {
                            _boundToDecisionTable = _cx.Init(ds);
                        }
                        else
                        {
                            _boundToDecisionTable = true;
                        }
                        // Each matching row opens a new session with a fresh Guid, while the
                        // TopLevelTable is created once and reused.
                        _cx.CreateSession(Guid.NewGuid());
                        boundGuid = guid;
                        if (_table == null)
                        {
                            _table = new TopLevelTable(_cx);
                        }
                    }
                }
            }

            // Handler, static resources, stylesheet and scripts are registered only once a table
            // is bound.
            if (_boundToDecisionTable)
            {
                Utilities.RegisterHandlerInConfig(typeof(Handler), "IlogDTEditorHandler.ashx", "*");
                RuleEditor.RegisterStaticResources(Page, true);
                //css
                String css = "<link href='" + HControl.GetUrl(Page, "ILOG.Rules.Web.Dtx.Resources.ILOG.Rules.Dtx.css") + "' rel='stylesheet' type='text/css' />";
                // Add the link to <head>
                LiteralControl link = new LiteralControl(css);
                // The stylesheet link is added only when the page has a server-side head element.
                if (this.Page != null && this.Page.Header != null)
                    this.Page.Header.Controls.Add(link);
                JsIncludes.RegisterDtScripts(Page);
            }

            return boundGuid;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The ViewState value is read before EnsureDataBound runs, so on a first binding the
            // rebuild branch below is skipped for that request.
            Controls.Clear();

            Object boundGuid = ViewState["_BoundGuid"];
            if (boundGuid == null && RequiresDataBinding)
            {
                EnsureDataBound();
            }
            // A non-empty stored Guid triggers a fresh select, and OnCreateChildCallback rebuilds
            // the context from its result.
            if (boundGuid != null && new Guid((String)boundGuid) != Guid.Empty)
            {
                RetrieveData().Select(DataSourceSelectArguments.Empty,
                    new DataSourceViewSelectCallback(OnCreateChildCallback));
            }
        }

        /// <summary>
        /// Renders the content to the given writer.
        /// </summary>
        /// <param name="writer">Writer to render to</param>
        protected override void Render(HtmlTextWriter writer)
        {
            // Nothing is written unless CreateChildControls bound a table and created _table.
            if (_boundToDecisionTable && _table != null)
            {
                // An unset Unit converts to an empty string, so the overflow size is recorded only
                // when Width or Height was given, e.g. a Width of 900px gives "900px".
                string width = Width.ToString(CultureInfo.InvariantCulture);
                if (!String.IsNullOrEmpty(width))
                {
                    ILOG.Rules.Web.Dtx.WebForms.Utilities.SetOverflowWidth(_cx, width);
                }
                string height = (Height.ToString(CultureInfo.InvariantCulture));
                if (!String.IsNullOrEmpty(height))
                {
                    ILOG.Rules.Web.Dtx.WebForms.Utilities.SetOverflowHeight(_cx, height);
                }
                // Read-only sessions print the table core only, with no context save and no client
                // script.
                if (_cx.SessionReadOnly)
                {
                    TableCorePrinter rcPrinter = new TableCorePrinter(_cx);
                    rcPrinter.Print(writer);
                }
                else
                {
                    // The context is saved and an InitResponse with its ids in braced "B" format
                    // is queued before rendering; the response list is serialized after
                    // _table.Render.
                    _cx.Save();
                    _cx.Response.Add(new InitResponse
                    {
                        ArtifactGuid = _cx.ArtifactId.ToString("B"),
                        SessionGuid = _cx.SessionId.ToString("B"),
                        HandlerUrl = "IlogDTEditorHandler.ashx",
                        TableCoreId = _cx.ZoneManager.ContainerId(UIEnum.Table)
                    });
                    _table.Render(writer, Page);
                    String jsonResp;
                    using (var sofaMemStream = new MemoryStream())
                    {
                        var sofaCookieSerializer = new DataContractJsonSerializer(typeof(List<BaseResponse>));
                        sofaCookieSerializer.WriteObject(sofaMemStream, _cx.Response);

                        // GetBuffer returns the whole internal buffer, so only the first Position
                        // bytes are decoded.
                        jsonResp = Page.Request.ContentEncoding.GetString(sofaMemStream.GetBuffer(), 0, (int)sofaMemStream.Position);
                    }
                    writer.Write("<script type=\"text/javascript\">");
                    writer.WriteLine("//<![CDATA[");
                    // Output embedded script
                    writer.Write(JsIncludes.DtLoader);
                    String format = "var ilrn_dtloader = new Ilog.Loader('{0}', '{1}', '{2}')";
                    // The JSON text goes through Utilities.Encode before it is placed inside a
                    // single-quoted JavaScript string argument.
                    writer.WriteLine(String.Format(format, ILOG.Rules.Web.Dtx.WebForms.Utilities.Encode(jsonResp), Localisation.BrowserNotSupportedTitle, Localisation.BrowserNotSupportedText));
                    // Builds the client call that posts arg back to this control through
                    // ICallbackEventHandler and routes the reply to the editor's ReceiveServerData
                    // function; it becomes ilrn_dtloader.CallServer.
                    String callbackReference = Page.ClientScript.GetCallbackEventReference(this, "arg", _cx.EditorClientId + ".ReceiveServerData", "context");
                    writer.WriteLine("ilrn_dtloader.CallServer = function(arg, context){ " + callbackReference + ";}");
                    writer.WriteLine("ilrn_dtloader.cTitle = \"" + Localisation.ServerCacheErrorTitle + "\"");
                    writer.WriteLine("ilrn_dtloader.cText = \"" + Localisation.ServerCacheErrorText + "\"");
                    writer.WriteLine("ilrn_dtloader.dTitle = \"" + Localisation.ServerConnectionFailedTitle + "\"");
                    writer.WriteLine("ilrn_dtloader.dText = \"" + Localisation.ServerConnectionFailedText + "\"");
                    writer.Write("//]]>");
                    writer.WriteLine("</script>");
                }
                // The parser is released after either branch, whenever an environment exists.
                if (_cx.Environment != null)
                {
                    _cx.Environment.ReleaseParser();
                }
            }
        }

        /// <summary>
        /// ASP.NET calls this before GetCallbackResult on the same instance, so the argument is
        /// kept in a field between the two calls.
        /// </summary>
        public void RaiseCallbackEvent(String eventArgument)
        {
            _eventArgument = eventArgument;
        }

        public String GetCallbackResult()
        {
            String r = null;
            // An empty or null argument yields a null result.
            if (!String.IsNullOrEmpty(_eventArgument))
            {
                Encoding encoding = Page.Request.ContentEncoding;
                Request request;
                // The argument is turned back into bytes with the request encoding, so GetRequest
                // can parse it from a stream.
                using (MemoryStream stream = new MemoryStream(encoding.GetBytes(_eventArgument)))
                {
                    request = ILOG.Rules.Web.Dtx.WebForms.Utilities.GetRequest(stream);
                }
                // Requests that fail to parse or carry an empty Guid get a null result.
                if (request != null && request.Guid != Guid.Empty)
                {
                    // Only Save and the two Resume commands receive the RuleDataSource; all other
                    // commands pass null for it.
                    if (request.CommandType == CommandEnum.Save ||
                        request.CommandType == CommandEnum.ResumeRuleEditorContext ||
                        request.CommandType == CommandEnum.ResumeDecisionTableContext)
                    {
                        RuleDataSource ds = RetrieveDataSource() as RuleDataSource;
                        r = Handler.HandleRequest(request, encoding, Page, ds);
                    }
                    else
                    {
                        r = Handler.HandleRequest(request, encoding, Page, null);
                    }
                }
            }
            return r;
        }

        /// <summary>
        /// Created with the control, so the property setters above work before any binding takes
        /// place.
        /// </summary>
        private readonly DTContext _cx = new DTContext();
        private String _eventArgument;
        /// <summary>
        /// Created on the first matching row in CreateChildControls and required by Render.
        /// </summary>
        private TopLevelTable _table;
        /// <summary>
        /// Set only in CreateChildControls; it gates resource registration and all rendering.
        /// </summary>
        private bool _boundToDecisionTable;
    }
}
