/*
 * Zone panel that lists the decision table's validation problems. ErrorList validates the document
 * on every read and turns each error into a DTProblem with a location string. It removes
 * duplicates and serializes the result to JSON. Init sends the static table header, footer and
 * resources along with the current errors, and Update sends only the errors again.
 */
using System.Collections.Generic;
using System.IO;
using System.Web.UI;
using System.Linq;

using ILOG.Rules.Dtx;
using ILOG.Rules.Dtx.RuleTeamServer;

namespace ILOG.Rules.Web.Dtx.WebForms
{
    internal class ProblemList : ZonePanel
    {
        #region css classes constants
        const string TableCss = "ilrn_pblisttable";
        const string HeaderCss = "ilrn_pblistheader";
        const string IconHeaderCss = "ilrn_pblisticonheader";
        const string LocationHeaderCss = "ilrn_pblistlocationheader";
        #endregion

        public ProblemList(DTContext context)
            : base(context, UIEnum.ProblemList)
        {
        }

        public override string Title
        {
            get { return Localisation.TaskListTitle; }
        }

        public override bool IsCollapse
        {
            get { return dtContext.IsProblemListCollapse; }
        }

        /// <summary>
        /// Placeholder markup; the problems themselves reach the client as JSON through ErrorList.
        /// </summary>
        public override void RenderContent(HtmlTextWriter writer, Page page)
        {
            writer.Write(Localisation.NoError);
        }

        #region Update and Init methods

        public string ErrorList
        {
            // Init and Update each read this property, so each runs a full validation. It returns
            // null, not an empty list, when nothing is wrong.
            get
            {
                var errors = dtContext.Document.ValidateDocument();
                if (errors == null || errors.Count == 0) { return null; };

                // Problems with the same Origin and Label are merged; Distinct keeps the first one
                // and drops any later ones, even if their line, column or severity differ. The
                // query runs when SerializeJson enumerates it.
                var problems = errors.Select(
                    error => new DTProblem
                        {
                            Label = DTFriendlyMessage.TryReplaceMessage(error.MessageText),
                            Column = error.DTColumn,
                            Line = error.DTLine,
                            Origin = GetLocation(dtContext, error.Origin),
                            Severity = (int)error.Severity,
                            Code = Utilities.ToInt(error.Cause)
                        }).Distinct(new DTProblemComparer());

                return Utilities.SerializeJson(problems, dtContext.Encoding);
            }
        }

        class DTProblemComparer : IEqualityComparer<DTProblem>
        {
            #region IEqualityComparer<DTProblem> Members
            public bool Equals(DTProblem x, DTProblem y)
            {
                // A null argument never equals anything, not even another null.
                if (x == null || y == null) { return false; }
                if (x.Origin == y.Origin && x.Label == y.Label)
                { return true; }

                return false;
            }

            public int GetHashCode(DTProblem obj)
            {
                // Uses the same two fields as Equals, so equal problems always get equal hashes.
                // The sum wraps on overflow in the default unchecked context.
                return obj.Label.GetHashCode() + obj.Origin.GetHashCode();
            }
            #endregion
        }

        /// <summary>
        /// A preconditions origin is returned unchanged. Otherwise -1 marks an unset index, and the
        /// most specific descriptor that fits is built. For example, row -1, column 4 and argument
        /// -1 give DTColumnDescriptor(4).
        /// </summary>
        static string GetLocation(DTContext context, string origin)
        {
            if (origin == "dt:Preconditions") { return origin; }

            var dTGridDescriptor = DTGridDescriptorUtilities.GetDescriptorFromOrigin(context.Document, origin);
            if (dTGridDescriptor.ArgumentIndex == -1 && dTGridDescriptor.RowIndex == -1 && dTGridDescriptor.ColumnIndex == -1)
            { return new DTGridDescriptor().ToString(); }
            else if (dTGridDescriptor.ArgumentIndex == -1 && dTGridDescriptor.RowIndex == -1)
            { return new DTColumnDescriptor(dTGridDescriptor.ColumnIndex).ToString(); }
            else if (dTGridDescriptor.ArgumentIndex == -1)
            { return new DTCellDescriptor(dTGridDescriptor.RowIndex, dTGridDescriptor.ColumnIndex).ToString(); }
            else
            { return dTGridDescriptor.ToString(); }
        }

        /// <summary>
        /// Builds a thead with four cells: icon, line, column and description. One HCell object is
        /// reused, and its CssClass is changed between prints, so line and column share a class.
        /// </summary>
        public static string Header()
        {
            var sb = new System.Text.StringBuilder();
            using (var writer = new HtmlTextWriter(new StringWriter(sb)))
            {
                var table = new HTable();
                table.CssClass = TableCss;
                table.PrintStart(writer);
                var control = new HControl("thead");
                control.PrintStart(writer);
                var row = new HRow();
                row.PrintStart(writer);
                var cell = new HCell();
                cell.CssClass = IconHeaderCss;
                PrintCell(writer, cell, "&nbsp;");
                cell.CssClass = LocationHeaderCss;
                PrintCell(writer, cell, Localisation.ProblemListLine);
                PrintCell(writer, cell, Localisation.ProblemListColumn);
                cell.CssClass = HeaderCss;
                PrintCell(writer, cell, Localisation.ProblemListDescription);
                row.PrintEnd(writer);
                control.PrintEnd(writer);
                table.PrintEnd(writer);
            }

            return sb.ToString();
        }

        public static string Footer()
        {
            return "&nbsp;";
        }

        /// <summary>
        /// Text is written as raw markup, which is why the header can pass a non-breaking space.
        /// </summary>
        static void PrintCell(TextWriter writer, HCell cell, string text)
        {
            cell.PrintStart(writer);
            writer.Write(text);
            cell.PrintEnd(writer);
        }

        /// <summary>
        /// PanelContent shows the no-error text, while ErrorList carries any problems found right
        /// away.
        /// </summary>
        public override ZoneModelInitResponse Init(Page page)
        {
            var response = base.Init(page);
            response.PanelContent = Localisation.NoError;
            response.ProblemListHeader = Header();
            response.ProblemListFooter = Footer();
            response.ProblemListResources = new ProblemListResources(page);
            response.ErrorList = ErrorList;
            return response;
        }

        public override ZoneModelUpdateResponse Update(Page page)
        {
            var response = base.Update(page);
            response.ErrorList = ErrorList;
            return response;
        }

        #endregion
    }
}
