/*
 * Renders the grid's paging controls as a one-row table: first, previous, a page number input
 * showing the 1-based page, the total page count, next and last. Each button sends a GoToPage
 * command carrying a 0-based page index, while the input sends the typed value prefixed with
 * 'user:'. The row stays empty unless paging is allowed and there is more than one page. Render
 * stores the page count and current page in fields that RenderPager then reads, so RenderPager is
 * only valid after Render has set them.
 */
namespace ILOG.Rules.Web.Dtx.WebForms
{
  using System;
  using System.Web.UI;
  using System.Collections.Generic;

  internal class Pager : ZoneChild
  {
    #region Constants

    private const string User = "'user:'";

    #endregion

    private int _pageCount;

    private int _currentPage;

    public Pager(DTContext context)
      : base(context, UIEnum.Pager)
    {
    }

    public override void Render(HtmlTextWriter writer, Page page)
    {
      HTable table = new HTable();
      table.PrintStart(writer);
      // Row
      HRow row = new HRow();
      row.PrintStart(writer);
      if (dtContext.AllowPaging)
      {
        _pageCount = dtContext.PageCount;
        // A single page needs no navigation, so the row is closed empty.
        if (_pageCount > 1)
        {
          _currentPage = dtContext.CurrentPage;
          RenderPager(writer, page);
        }
      }
      row.PrintEnd(writer);
      table.PrintEnd(writer);
    }

    private void RenderPager(HtmlTextWriter writer, Page page)
    {
      // The first page is index 0, shown to the user in the tooltip as page 1.
      HUtility.RenderButtonCell(writer, HUtility.JsRequest(dtContext, CommandEnum.GoToPage, "0"), GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.ilog_pager_first.gif"), string.Format(Localisation.PagerGoToPageToolTip, 1));
      // The previous target stops at 0: on page 0 it stays 0, and on page 3 it is 2.
      String num = _currentPage > 0 ? (_currentPage - 1).ToString(global::System.Globalization.CultureInfo.InvariantCulture) : "0";
      HUtility.RenderButtonCell(writer, HUtility.JsRequest(dtContext, CommandEnum.GoToPage, num), GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.ilog_pager_previous.gif"), Localisation.PagerPrevious);
      HCell cell = new HCell();
      cell.PrintStart(writer);
      writer.Write(Localisation.Page);
      cell.PrintEnd(writer);
      HCell cell1 = new HCell();
      cell1.PrintStart(writer);
      {
        HInput input = new HInput { Id = "ilrn-inputpage", CssClass = "ilrn-inputpage" };
        // The box displays the 1-based page number, so index 2 shows as 3.
        input.Value = (dtContext.CurrentPage + 1).ToString(global::System.Globalization.CultureInfo.InvariantCulture);
        // The typed value is joined to the 'user:' prefix in client script, unlike the plain
        // 0-based indexes the buttons send.
        input.Attributes["onchange"] = HUtility.JsRequestNoQuoting(dtContext, CommandEnum.GoToPage, "'user:'+ this.value");
        input.Attributes["onfocus"] = HUtility.JsCallFunction(dtContext, "InputInit", new List<string> { "ilrn-inputpage", 10.ToString(global::System.Globalization.CultureInfo.InvariantCulture) });
        input.PrintRaw(writer);
      }
      cell1.PrintEnd(writer);
      HCell cell2 = new HCell();
      cell2.PrintStart(writer);
      HSpan span = new HSpan();
      span.PrintStart(writer);
      writer.Write("/");
      writer.Write(dtContext.PageCount.ToString(global::System.Globalization.CultureInfo.InvariantCulture));
      span.PrintEnd(writer);
      cell2.PrintEnd(writer);
      // The next target stops at the last index: with 5 pages, page 2 goes to 3 and page 4 stays
      // 4.
      String str = _currentPage + 1 >= dtContext.PageCount ? (dtContext.PageCount - 1).ToString(global::System.Globalization.CultureInfo.InvariantCulture) : (_currentPage + 1).ToString(global::System.Globalization.CultureInfo.InvariantCulture);
      HUtility.RenderButtonCell(writer, HUtility.JsRequest(dtContext, CommandEnum.GoToPage, str), GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.ilog_pager_next.gif"), Localisation.PagerNext);
      // The last page index is PageCount - 1, while its tooltip shows the 1-based PageCount.
      HUtility.RenderButtonCell(writer, HUtility.JsRequest(dtContext, CommandEnum.GoToPage, (dtContext.PageCount - 1).ToString(global::System.Globalization.CultureInfo.InvariantCulture)), GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.ilog_pager_last.gif"), String.Format(Localisation.PagerGoToPageToolTip, dtContext.PageCount));
    }
  }
}
