/*
 * Zone panel that shows the decision table's preconditions in a rule editor. RenderContent writes
 * a table holding an optional toolbar cell and a cell that hosts the editor. It stores the editor
 * parameters so that Update can serialize them. Init sends the element ids and the Validate and
 * Cancel toolbar, while Update sends the rendered HTML, the parameters and whether the toolbar is
 * enabled.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using ILOG.Rules.Web.UI.WebControls;

namespace ILOG.Rules.Web.Dtx.WebForms
{
    internal class PreConditions : ZonePanel
    {
        /// <summary>
        /// Both suffixes are added to the editor's client id, so each editor instance gets its own
        /// element ids.
        /// </summary>
        private const string CstRuleEditorId = "_preConditionsEditorId";
        const string CstToolBarId = "_preConditionsToolBarId";

        public PreConditions(DTContext context) : base(context, UIEnum.PreConditions)
        { }

        public override string Title
        {
            get { return Localisation.PreConditionsName; }
        }

        public override bool IsCollapse
        {
            get { return dtContext.IsPreConditionsCollapse; }
        }

        public string ToolBarId
        {
            get { return dtContext.EditorClientId + CstToolBarId; }
        }

        public string RuleEditorId
        {
            get { return dtContext.EditorClientId + CstRuleEditorId; }
        }

        /// <summary>
        /// Set by RenderContent. Update sends null for the parameters if it is still null.
        /// </summary>
        RuleEditorClientInputParameters _ruleEditorParams;

        public override void RenderContent(HtmlTextWriter writer, Page page)
        {
            HTable zoneTable = new HTable();
            zoneTable.CssClass = "ilrn_preConditionsContentTable";
            zoneTable.PrintStart(writer);
            HRow zoneRow = new HRow();
            // The toolbar row is written only when preconditions are editable, which matches
            // ToolBarEnabled in Update.
            if (!dtContext.PreConditionsReadOnly)
            {
                zoneRow.PrintStart(writer);
                HCell zoneCell = new HCell();
                zoneCell.Id = ToolBarId;
                zoneCell.PrintStart(writer);
                zoneCell.PrintEnd(writer);
                zoneRow.PrintEnd(writer);
            }
            zoneRow.PrintStart(writer); 
            {
                HCell cell = new HCell();
                cell.Id = RuleEditorId;
                cell.CssClass = "ilrn-ruleEditorWrapper";
                cell.PrintStart(writer);

                HControl wrapper = new HControl("div");
                wrapper.CssClass = "ilrn-ruleEditorWrapper";
                wrapper.PrintStart(writer);


                RuleEditorDataSource rds;
                if (dtContext != null && dtContext.Document != null)
                {
                    rds = new RuleEditorDataSource(dtContext, RuleEditorConfig.PreConditions, null);
                    rds.LayerCssClass = "ilrn_dtruleeditorpreconditions";
                    rds.DataBind();
                    // Builds a data source for the preconditions, binds it, and renders the
                    // editor.
                    _ruleEditorParams = Utilities.RenderRuleEditor(writer, page, rds);

                    // When no editor parameters come back, the precondition text is written
                    // HTML-encoded in place of the editor.
                    if (_ruleEditorParams == null)
                    {
                        writer.Write(HttpUtility.HtmlEncode(rds.Text));
                    }
                    else
                    {
                        // A non-breaking space keeps the wrapper from being empty. The branch
                        // below does the same when there is no document.
                        writer.Write("&nbsp;");
                    }
                }
                else
                { writer.Write("&nbsp;"); }
                wrapper.PrintEnd(writer);
                cell.PrintEnd(writer);
                zoneRow.PrintEnd(writer);
                zoneTable.PrintEnd(writer);
            }
        }

        public override ZoneModelUpdateResponse Update(Page page)
        {
            var response = base.Update(page);
            // Serialized with the context's encoding and sent as a string.
            response.RuleEditorParams = _ruleEditorParams != null ? Utilities.SerializeJson(_ruleEditorParams, dtContext.Encoding) : null;
            response.ToolBarEnabled = !dtContext.PreConditionsReadOnly;
            // Copies the panel content produced by base.Update.
            response.RuleEditorHtml = response.PanelContent;
            return response;
        }

        public override ZoneModelInitResponse Init(Page page)
        {
            var response = base.Init(page);
            response.RuleEditorId = RuleEditorId;
            response.ToolBarId = ToolBarId;
            response.ToolBarData = Utilities.CreateToolBarData(dtContext, page,
                new List<ToolBarButtonId> { ToolBarButtonId.Validate, ToolBarButtonId.Cancel });
            return response;
        }
    }
}
