/*
 * Renders the edit bar zone as a table with a toolbar cell, a rule editor cell and a padding row.
 * Init gives the client the ids of both cells and toolbar data with Cancel and Validate buttons.
 * Update renders the rule editor for the selected grid descriptor into a string and returns it
 * with the serialized client parameters. Update reads _params only after RenderRuleEditorContent
 * has run, and the value decides whether the toolbar is enabled.
 */
namespace ILOG.Rules.Web.Dtx.WebForms
{
  using System;
  using System.Collections.Generic;
  using System.Text;
  using System.Web;
  using System.Web.UI;

  using ILOG.Rules.Dtx.RuleTeamServer;
  using ILOG.Rules.Web.UI.WebControls;

  internal class EditBar : ZoneChild
  {
    #region Constants

    /// <summary>
    /// Suffixes appended to the context's EditorClientId, so each editor instance gets its own
    /// client ids for the rule editor and toolbar cells.
    /// </summary>
    private const string CteRuleEditorId = "_reEditBarId";
    private const string CteToolBarId = "_ebToolBarId";

    #endregion

    /// <summary>
    /// Description of a clientside constructor parameter.
    /// </summary>
    private RuleEditorClientInputParameters _params;

    /// <summary>
    /// Grid selection whose rule text the editor shows; when null, only a blank cell is rendered.
    /// </summary>
    private readonly DTGridDescriptor _selection;

    public EditBar(DTContext context, DTGridDescriptor selection)
      : base(context, UIEnum.EditBar)
    {
      _selection = selection;
    }

    public override void Render(HtmlTextWriter writer, Page page)
    {
      HTable table = new HTable { CssClass = "ilrn-editbarcontroltable" };
      // Row
      HRow row = new HRow { CssClass = "ilrn-editbarcontrolrow" };
      table.PrintStart(writer);
      row.PrintStart(writer);
      {
        HCell cell = new HCell { Id = ToolBarId, CssClass = "ilrn_df_tbEditBar" };
        cell.PrintRaw(writer);
      }
      // The editor cell has Rowspan 2, so it sits beside both the toolbar row and the padding row
      // below it.
      RenderEditBarControl(writer);
      
      row.PrintEnd(writer);
      HRow row2 = new HRow();
      row2.PrintStart(writer);
      HCell cell2 = new HCell();
      cell2.PrintStart(writer);
      writer.WriteLine("&nbsp;"); // To have a padding at the bottom of the control
      cell2.PrintEnd(writer);
      row2.PrintEnd(writer);
      table.PrintEnd(writer);
    }

    private void RenderEditBarControl(HtmlTextWriter writer)
    {
      HCell cell = new HCell { Id = RuleEditorId, CssClass = "ilrn-editbarcontrolcell", Rowspan = 2 };
      cell.PrintStart(writer);
      // Without a context or document the cell gets a non-breaking space so it is not empty. In
      // both branches the cell is closed with no editor markup, because Update supplies that
      // markup separately.
      if (dtContext == null || (dtContext != null && dtContext.Document == null))
      {
        writer.Write("&nbsp;");
        cell.PrintEnd(writer);
        return;
      }
      cell.PrintEnd(writer);
    }

    public override ZoneModelUpdateResponse Update(Page page)
    {
      ZoneModelUpdateResponse response = base.Update(page);
      StringBuilder sb = new StringBuilder();
      // Rendering into an in-memory StringBuilder lets the markup be returned as a string in the
      // response instead of being written to the page.
      using (HtmlTextWriter writer = new HtmlTextWriter(new global::System.IO.StringWriter(sb)))
      {
        RenderRuleEditorContent(writer, page);
      }
      response.RuleEditorHtml = sb.ToString();
      // _params is assigned only inside RenderRuleEditorContent, so that call must come first; the
      // toolbar is enabled exactly when editor parameters exist.
      response.RuleEditorParams = _params != null ? Utilities.SerializeJson(_params, dtContext.Encoding) : null;
      response.ToolBarEnabled = _params != null;
      return response;
    }

    internal void RenderRuleEditorContent(HtmlTextWriter writer, Page page)
    {
      if (_selection != null)
      {
        // The selection's string form is passed to the data source; after DataBind, empty Text
        // means there is nothing to edit.
        RuleEditorDataSource ruleEditorDataSource = new RuleEditorDataSource(dtContext, RuleEditorConfig.Automatic, ((Object)_selection).ToString());
        ruleEditorDataSource.DataBind();
        if (!string.IsNullOrEmpty(ruleEditorDataSource.Text))
        {
          _params = Utilities.RenderRuleEditor(writer, page, ruleEditorDataSource);
        }
        else
        {
          writer.Write("&nbsp;");
        }
      }
      else
      {
        writer.Write("&nbsp;");
      }
    }

    public override ZoneModelInitResponse Init(Page page)
    {
      ZoneModelInitResponse response = base.Init(page);
      response.RuleEditorId = RuleEditorId;
      response.ToolBarId = ToolBarId;
      // The edit bar toolbar offers only the Cancel and Validate buttons.
      response.ToolBarData = Utilities.CreateToolBarData(dtContext, page, new List<ToolBarButtonId> { ToolBarButtonId.Cancel, ToolBarButtonId.Validate });
      return response;
    }

    public string RuleEditorId
    {
      get
      {
        // For an EditorClientId of "dt1" this yields "dt1_reEditBarId".
        return dtContext.EditorClientId + CteRuleEditorId;
      }
    }

    public string ToolBarId
    {
      get
      {
        return dtContext.EditorClientId + CteToolBarId;
      }
    }
  }
}
