/*
 * Shows the rule editor for the selected cell as a collapsible panel. A RuleEditorDataSource for
 * the selection is built and bound on first use, and its selection index drives the title.
 * RenderContent writes the editor through Utilities.RenderRuleEditor, or the encoded rule text
 * when that returns null. Update sends the rendered panel HTML together with the editor parameters
 * serialized as JSON.
 */
using ILOG.Rules.Dtx.RuleTeamServer;
using ILOG.Rules.Web.UI.WebControls;
using System.Web.UI;

namespace ILOG.Rules.Web.Dtx.WebForms
{
    class RuleView : ZonePanel
    {
        private readonly DTGridDescriptor _selection;

        private RuleEditorClientInputParameters _params;

        private RuleEditorDataSource _reds;
        /// <summary>
        /// Created and bound once per instance, on first read; the selection index is copied at
        /// that moment.
        /// </summary>
        private RuleEditorDataSource RuleEditorDataSource
        {
            get
            {
                if (_reds == null)
                {
                    _reds = new RuleEditorDataSource(dtContext, RuleEditorConfig.RuleView, _selection.ToString());
                    _reds.LayerCssClass = "ilrn_dtruleeditorruleview";
                    _reds.DataBind();
                    _selectionIndex = _reds.SelectionIndex;
                }
                return _reds;
            }
        }

        /// <summary>
        /// Stays -2 until the data source is built; any negative value makes Title fall back to the
        /// default title.
        /// </summary>
        private int _selectionIndex = -2;
        
        public RuleView(DTContext context, DTGridDescriptor selection)
            : base(context, UIEnum.RuleView)
        {
            _selection = selection;
        }

        public override void RenderContent(HtmlTextWriter writer, Page page)
        {
            // A collapsed panel writes nothing, so RenderContent neither builds the data source
            // nor sets _params.
            if (!this.dtContext.IsRuleViewCollapse)
            {
                HControl ruleEditorWrapper = new HControl("div");
                ruleEditorWrapper.CssClass = "ilrn-ruleEditorWrapper";
                ruleEditorWrapper.PrintStart(writer);
                if (!string.IsNullOrEmpty(this.RuleEditorDataSource.Text))
                {
                    // calling RenderRuleEditor for the rule view
                    _params = Utilities.RenderRuleEditor(writer, page, this._reds);
                    if (_params == null)
                    {
                        writer.WriteLine(System.Web.HttpUtility.HtmlEncode(this._reds.Text));
                    }
                }
                writer.Write("&nbsp;"); //For IE7 to be able to render empty div
                ruleEditorWrapper.PrintEnd(writer);
            }
        }

        public override string Title
        {
            get
            {
                // Reading the property builds the data source, so the index is set before it is
                // tested; index 0 is shown as rule 1.
                if (this.RuleEditorDataSource != null && _selectionIndex > -1)
                {
                    return System.String.Format(Localisation.BalPanel_Load_RuleName,
                        _selectionIndex + 1);
                }
                return Localisation.DefautRuleViewTitle;
            }
        }

        public override bool IsCollapse
        {
            get
            {
                return dtContext.IsRuleViewCollapse;
            }
        }

        public override ZoneModelUpdateResponse Update(Page page)
        {
            ZoneModelUpdateResponse r = base.Update(page);
            r.RuleEditorHtml = r.PanelContent;
            // _params is set only by RenderContent; when that wrote no editor here, null is sent.
            r.RuleEditorParams = _params != null ? Utilities.SerializeJson(_params, dtContext.Encoding) : null;
            return r;
        }

        public override ZoneModelInitResponse Init(Page page)
        {
            ZoneModelInitResponse r = base.Init(page);
            r.RuleEditorId = ContentId;
            return r;
        }
    }
}
