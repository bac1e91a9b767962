/*
 * Renders the decision table body inside a scrolling div whose width and height come from
 * Utilities. When paging is active it prints only the rows from FirstRowIndex to LastRowIndex, and
 * otherwise the whole table. It then sends the printer's selection descriptors, read-only columns
 * and read-only cells to the client in one UpdateResponse. Nothing is written or sent when the
 * context has no document.
 */
using System.Web.UI;
using ILOG.Rules.Dt;
using ILOG.Rules.Dt.Model;
using ILOG.Rules.Web.Dtx.WebForms.Architecture;

namespace ILOG.Rules.Web.Dtx.WebForms {
    class TableCore : ZoneChild {
        public TableCore(DTContext context)
            : base(context, UIEnum.Table) {
        }

        public override void Render(HtmlTextWriter writer, Page page) {
            if (dtContext.Document != null) {
                HControl div = new HControl("div");
                div.CssClass = "ilrn-overflowdiv";
                div.Attributes.Add(
                  "style", "width:" + Utilities.GetOverflowWidth(dtContext) +
                      ";height:" + Utilities.GetOverflowHeight(dtContext) + ";");
                div.PrintStart(writer);

                var cr = new TableCorePrinter(dtContext);

                // Paging needs all three conditions: it is allowed, there is more than one page,
                // and the session is not read-only. For example, with PageCount 1, or in a
                // read-only session, every row is printed.
                bool doPaging = (dtContext.AllowPaging && (dtContext.PageCount > 1)) && !dtContext.SessionReadOnly;
                if (doPaging) {
                    // Print only specific lines.
                    cr.Print(dtContext.FirstRowIndex, dtContext.LastRowIndex, writer);
                }
                else {
                    cr.Print(writer);
                }
                div.PrintEnd(writer);

                // The descriptors and read-only lists are read from the printer after printing, in
                // the same request as the HTML.
                UpdateResponse response = new UpdateResponse();

                response.SelectionList = cr.CoreDescriptors;
                response.ColumnReadOnly = cr.ReadOnlyColumns;
                response.ReadOnlyCells = cr.ReadOnlyCells;
                dtContext.Response.Add(response);
            }
        }
    }
}
