/*
 * Renders the editor's status bar as a one-row HTML table with two cells, a message cell and a
 * mode cell. Each cell's id is the editor's client id plus a fixed suffix. GetMessageId and
 * GetModeId expose the same id scheme to other code.
 */
using System.Web.UI;
using ILOG.Rules.Web.Dtx.WebForms.Architecture;

namespace ILOG.Rules.Web.Dtx.WebForms {
    class StatusBar : ZoneChild {
        #region CteIds

        const string CteMessageId = "message"; // Id of status bar's message cell
        const string CteModeId = "mode";    // Id of mode status bar's cell

        #endregion

        /// <summary>
        /// Example: an editor id of "dt1" gives "dt1_message"; GetModeId would give "dt1_mode".
        /// </summary>
        internal static string GetMessageId(string editorId) {
            return editorId + "_" + CteMessageId;
        }

        internal static string GetModeId(string editorId) {
            return editorId + "_" + CteModeId;
        }

        public StatusBar(DTContext context)
            : base(context, UIEnum.StatusBar) {
        }

        public override void Render(HtmlTextWriter writer, Page page) {
            HTable table = new HTable();
            HRow row = new HRow();
            HCell cell = new HCell();
            table.CssClass = "ilrn_table";
            table.PrintStart(writer);

            row.PrintStart(writer);

            cell.Id = GetMessageId(dtContext.EditorClientId);
            cell.CssClass = "ilrn_sbmessage";
            cell.PrintRaw(writer);

            // The same HCell object is reused, so both CssClass and Id are reset before the second
            // cell is printed.
            cell.CssClass = "ilrn_sbmode";
            cell.Id = GetModeId(dtContext.EditorClientId);
            cell.PrintRaw(writer);
            row.PrintEnd(writer);
            table.PrintEnd(writer);
        }
    }
}
