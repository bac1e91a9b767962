/*
 * Renders a panel as an HTML table with a header row holding a toggle button, the HTML-encoded
 * title and a close button. When the panel is expanded, a content row follows whose cell a
 * subclass fills through RenderContent. Render writes this whole frame. Update and Init instead
 * hand the title, collapse state, element ids and content to response models for the client.
 */
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;


namespace ILOG.Rules.Web.Dtx.WebForms
{
  internal abstract class ZonePanel : ZoneChild 
  {
    /// <summary>
    /// One static table instance is shared by every panel and is only used to print the opening and
    /// closing table tags.
    /// </summary>
    private static readonly HTable _table = new HTable {CssClass = "ilrn-panel"};

    public abstract string Title { get; }

    public abstract bool IsCollapse { get; }

    public string ContentId
    {
      get
      {
        // The id is the editor client id, "_", the zone's short string, then "contentId"; TitleId
        // follows the same pattern ending in "titleId".
        return dtContext.EditorClientId + "_" + Utilities.ShortToString(zone) + "contentId";
      }
    }

    public string TitleId
    {
      get { return dtContext.EditorClientId + "_" + Utilities.ShortToString(zone) + "titleId"; }
    }
    
    protected ZonePanel(DTContext context, UIEnum zone) : base(context, zone)
    {
    } 

    private void RenderStart(TextWriter writer, Page page)
    {
      _table.PrintStart(writer);
      HRow row = new HRow{};
      row.PrintStart(writer);
      // The button toggles the state: a collapsed panel shows the expand image and sends
      // ExpandPanel, an expanded one shows the collapse image and sends CollapsePanel.
      string img = IsCollapse ?  GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.ilog_panel_collapse.gif") : 
                                               GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.ilog_panel_expand.gif");

      if (IsCollapse)
      {
        HUtility.RenderButtonCell(writer, HUtility.JsRequest(dtContext, CommandEnum.ExpandPanel, Utilities.ShortToString(zone)), img, Localisation.Expand, "ilrn_buttoncell");
      }
      else
      {
        HUtility.RenderButtonCell(writer, HUtility.JsRequest(dtContext, CommandEnum.CollapsePanel, Utilities.ShortToString(zone)), img, Localisation.Collapse, "ilrn_buttoncell");
      }

      HCell titleCell = new HCell();
      titleCell.CssClass = "ilrn-paneltitlecell";
      if (!string.IsNullOrEmpty(TitleId))
      {
        titleCell.Id = TitleId;
      }
      titleCell.PrintStart(writer);
      writer.Write(HttpUtility.HtmlEncode(Title));
      titleCell.PrintEnd(writer);

      HUtility.RenderButtonCell(writer, HUtility.JsRequest(dtContext, CommandEnum.ClosePanel, Utilities.ShortToString(zone)), GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.ilog_dt_panel_close.gif"), Localisation.Close, "ilrn_buttoncell");

      row.PrintEnd(writer);

      // The content row and cell stay open here so that RenderContent writes inside them;
      // RenderEnd closes them under the same IsCollapse test so the tags balance.
      if (!IsCollapse)
      {
        HRow contentRow = new HRow {};
        contentRow.PrintStart(writer);
        HCell cell = new HCell { CssClass = "ilrn-panelcontentcell", Colspan = 3, Id = ContentId };
        cell.PrintStart(writer);
      }
    } 

    private void RenderEnd(TextWriter writer)
    {
      if (!IsCollapse)
      {
        // Empty instances are created only to print the closing tags of the cell and row opened in
        // RenderStart.
        HCell cell = new HCell { };
        cell.PrintEnd(writer);
        HRow row = new HRow { };
        row.PrintEnd(writer);
      }
      _table.PrintEnd(writer);
    }

    public override void Render(HtmlTextWriter writer, Page page)
    {
      RenderStart(writer, page);
      RenderContent(writer, page);
      RenderEnd(writer);
    }

    public override ZoneModelUpdateResponse Update(Page page)
    {
      return new ZoneModelUpdateResponse
                       {
                              Zone = zone,
                              PanelTitle = Title,
                              PanelCollapse = IsCollapse,
                              PanelContent = GetContent(page)
                            };

    }

    /// <summary>
    /// Renders only the subclass content, without the table frame, into a string; disposing the
    /// writer ends writing before the buffer is read.
    /// </summary>
    private string GetContent(Page page)
    {
      StringBuilder buffer = new StringBuilder();
      using (HtmlTextWriter writer = new HtmlTextWriter(new StringWriter(buffer)))
      {
        RenderContent(writer, page);
      }
      return buffer.ToString();
    }

    public override ZoneModelInitResponse Init(Page page)
    {
      // The base response is extended with the panel fields, so the client receives the same title
      // and content ids used in rendering.
      ZoneModelInitResponse resp = base.Init(page);
      resp.IsPanel = true;
      resp.PanelCollapse = IsCollapse;
      resp.PanelTitle = Title;
      resp.PanelTitleId = TitleId;
      resp.PanelContentId = ContentId;
      return resp;
    }

    public abstract void RenderContent(HtmlTextWriter writer, Page page);
  } 
}
