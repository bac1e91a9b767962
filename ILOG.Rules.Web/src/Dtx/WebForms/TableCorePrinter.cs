/*
 * Renders a decision table's core grid as HTML and, while doing so, gathers what a client needs to
 * edit it. The constructor reads every condition definition and then every action definition into
 * parallel per-column lists of alignment, width, read-only flag and parameter formats, summing the
 * widths into the table width. The header, row and cell overrides each build an HCell with its
 * class, id and spans. Every cell override then hands its cell to RenderTableCell, which records
 * the id, adds alignment and fills the text through DecorateTableCell and CreateDisplayText.
 * CoreDescriptors and ReadOnlyCells fill only as cells print, so they are complete only after
 * printing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using ILOG.Rules.ComponentModel;
using ILOG.Rules.Dt.Model.DataTable;
using ILOG.Rules.Dt.Model.Common;
using ILOG.Rules.Dt.Model.Expression;
using ILOG.Rules.Dt.Model.Html;
using ILOG.Rules.Dt.Model.Services;
using ILOG.Rules.Dtx;
using ILOG.Rules.Dtx.RuleTeamServer;
using ILOG.Rules.Vocabulary.Model;
using System.Drawing;

namespace ILOG.Rules.Web.Dtx.WebForms
{



    internal class TableCorePrinter : IlrDTHTMLPrinterBase
    {
        /// <summary>
        /// Pixel width of the leading row-number column; it seeds _totalWidth and is written as the
        /// inline width of the top-left header cell.
        /// </summary>
        private const int _firstColWidth = 50;

        /// <summary>
        /// Table width in pixels: 50 plus every column's width, e.g. columns of 100 and 80 give
        /// 230; it becomes the table's inline style width.
        /// </summary>
        private int _totalWidth = _firstColWidth;
        /// <summary>
        /// Column indexes below this count are conditions and the rest are actions;
        /// TableCoreUtility uses it to choose each column's CSS class.
        /// </summary>
        private readonly int _conditionCount;
        private readonly DTContext _context;
        /// <summary>
        /// Id of every cell rendered, in print order, including empty and null cells.
        /// </summary>
        private readonly List<String> _coreDescriptors;
        /// <summary>
        /// Descriptors of cells with no placeholders, or holding an otherwise predicate, that sit
        /// in columns not already flagged read-only.
        /// </summary>
        private readonly List<String> _readOnlyCells;
        /// <summary>
        /// This list and the next three are indexed by column, conditions first and then actions,
        /// and must stay the same length because colIndex reads all of them.
        /// </summary>
        private readonly List<StringAlignment> _textAlign;
        private readonly List<int> _width;
        private readonly List<bool> _colReadOnly;
        private readonly List<string[]> _parameterFormats;


        public TableCorePrinter(DTContext context)
            : base(context.Document)
        {
            _context = context;
            _conditionCount = _context.Document.ConditionDefinitions.Count;


            _coreDescriptors = new List<String>();
            _readOnlyCells = new List<String>();
            _textAlign = new List<StringAlignment>();
            _width = new List<int>();
            _colReadOnly = new List<bool>();
            _parameterFormats = new List<string[]>();

            PropertyTable table = new PropertyTable(_context.Matrix);

            // Conditions are added first so that each list index equals the column descriptor
            // index used later.
            for (int i = 0; i < _context.Document.ConditionDefinitions.Count; ++i)
            {
                PropertyColumn column = new PropertyColumn(table, _context.Matrix,
                new DTColumnDescriptor(i));
                _textAlign.Add(column.TextAlign);
                _width.Add(column.Width);
                _totalWidth += column.Width;
                // A column counts as read-only when its expression definition is invalid or it has
                // no parameters to edit.
                _colReadOnly.Add(!column.Definition.ExpressionDefinition.IsValid || column.ParametersCount == 0);
                _parameterFormats.Add(column.ParameterFormats);
            }

            // Action indexes continue after the conditions, e.g. with 3 conditions and 2 actions
            // the actions get indexes 3 and 4.
            for (int i = _context.Document.ConditionDefinitions.Count; i < _context.Document.ConditionDefinitions.Count + _context.Document.ActionDefinitions.Count; ++i)
            {
                PropertyColumn column = new PropertyColumn(table, _context.Matrix,
                new DTColumnDescriptor(i));
                _textAlign.Add(column.TextAlign);
                _width.Add(column.Width);
                _totalWidth += column.Width;
                _colReadOnly.Add(!column.Definition.ExpressionDefinition.IsValid || column.ParametersCount == 0);
                _parameterFormats.Add(column.ParameterFormats);
            }
        }

        public List<string> CoreDescriptors
        {
            get { return _coreDescriptors; }
        }

        public List<bool> ReadOnlyColumns
        {
            get { return _colReadOnly; }
        }

        public List<string> ReadOnlyCells
        {
            get { return _readOnlyCells; }
        }

        public int Width
        {
            get { return _totalWidth; }
        }

        protected override void PrintHeaderEmptyTopLeftTableCell(IlrDTHTMLTag tcell, bool hasSubColumns,
                                                                 TextWriter writer)
        {
            HCell headerCell = new HCell();
            headerCell.CssClass = TableCoreUtility.Css(TableCoreCss.RowHeader);
            headerCell.Id = "0";
            // With sub-columns the header has two rows, so this corner cell spans both.
            if (hasSubColumns)
            {
                headerCell.Rowspan = 2;
            }

            headerCell.Attributes.Add("style", "width:" + _firstColWidth + "px;");
            headerCell.PrintStart(writer);

            // A non-breaking space keeps the empty corner cell from collapsing.
            writer.Write("&nbsp;");
            headerCell.PrintEnd(writer);
        }

        protected override
        void PrintHeaderFirstLineTableCell(int definitionIndex, ILOG.Rules.Dt.Model.Common.DTDefinition definition,
                                           bool hasSubColumns, TextWriter writer)
        {
            HCell headerCell = new HCell();
            headerCell.CssClass = TableCoreUtility.HCss(colIndex, _conditionCount);
            headerCell.Id = new DTColumnDescriptor(colIndex).ToString();
            headerCell.Attributes.Add("style", "width:" + _width[definitionIndex] + "px;");

            if (hasSubColumns)
            {
                // The base width is the number of grid columns the definition covers, and the
                // header spans all of them when there is more than one.
                int baseWidth = cellDataTable.GetColumnBaseWidth(definitionIndex);
                if (baseWidth > 1)
                {
                    headerCell.Colspan = baseWidth;
                }

                // With at most one placeholder no parameter sub-headers sit below, so this cell
                // fills both header rows itself.
                if (cellDataTable.GetDefinitionPlaceHolderCount(definitionIndex) <= 1)
                {
                    headerCell.Rowspan = 2;
                }
            }

            headerCell.PrintStart(writer);

            // Header name comes from the document to give an unmapped object 
            // chance to present its name.
            string name = DTResourceUtilities.GetHeaderText((DTDefinition)(object)definition, _context.Document.Culture);
            // Document text is HTML-encoded, while an empty name falls back to a generated default
            // column name written as is.
            if (!String.IsNullOrEmpty(name))
            {
                writer.Write(System.Web.HttpUtility.HtmlEncode(name));
            }
            else
            {
                writer.Write(DTUtilities.GetDefaultColumnName(colIndex));
            }

            headerCell.PrintEnd(writer);
        }

        protected override
        void PrintHeaderParameterTableCell(IlrDTExpressionPlaceHolder placeHolder,
                                           int definitionIndex, int parameterIndex, TextWriter writer)
        {
            HCell headerCell = new HCell();
            headerCell.CssClass = TableCoreUtility.HCss(colIndex, _conditionCount);
            // The '2_' prefix followed by column and parameter index marks cells of the second
            // header row.
            headerCell.Id = "2_" + colIndex + "_" + parameterIndex;

            // Each parameter gets an equal share of the definition's base width, e.g. base width 4
            // with 2 placeholders gives colspan 2; integer division drops any remainder.
            int colspan = cellDataTable.GetColumnBaseWidth(definitionIndex) /
                cellDataTable.GetDefinitionPlaceHolderCount(definitionIndex);
            if (colspan > 1)
            {
                headerCell.Colspan = colspan;
            }

            headerCell.PrintStart(writer);

            string name = DTResourceUtilities.GetSubHeaderText(
                _context.Matrix.GetDefinition(new DTColumnDescriptor(definitionIndex)),
                _context.Document.Culture,
                parameterIndex);
            writer.Write(System.Web.HttpUtility.HtmlEncode(name));

            headerCell.PrintEnd(writer);
        }

        protected override void PrintHeaderFirstStartRow(TextWriter writer)
        {
            new HRow().PrintStart(writer);
        }

        protected override void PrintHeaderSecondStartRow(TextWriter writer)
        {
            new HRow().PrintStart(writer);
        }

        protected override void PrintStartTable(IlrDTHTMLTag table, TextWriter writer)
        {
            // The tag supplied by the caller is ignored; a fresh table with a fixed class and the
            // summed width is written in its place.
            HTable htable = new HTable();
            htable.CssClass = "ilrn_tablecore";
            htable.Attributes.Add("style", "width:" + _totalWidth + "px;");
            htable.PrintStart(writer);
        }

        protected override void PrintRowStart(TextWriter writer)
        {
            new HRow().PrintStart(writer);
        }

        protected override
        void PrintRowHeaderTableCell(int rowIndexA, TextWriter writer)
        {
            HCell rowHeaderCell = new HCell();
            rowHeaderCell.CssClass = TableCoreUtility.Css(TableCoreCss.RowHeader);
            rowHeaderCell.Id = new DTRowDescriptor(rowIndexA).ToString();
            rowHeaderCell.PrintStart(writer);

            // The displayed row number is 1-based while the id keeps the 0-based index, e.g. row 0
            // shows "1".
            writer.Write(rowIndexA + 1);

            rowHeaderCell.PrintEnd(writer);
        }

        protected override
        void PrintEmptyColTableCell(IlrDTCellData cell, TextWriter writer)
        {
            HCell cellTag = new HCell();
            cellTag.CssClass = TableCoreUtility.Css(colIndex, _conditionCount);
            cellTag.Id = new DTCellDescriptor(rowIndex, colIndex).ToString();
            cellTag.Rowspan = cell.GetRowSpan();
            cellTag.Colspan = cell.GetColSpan();

            // Passing no cell data renders a non-breaking space but still records the cell id in
            // CoreDescriptors.
            RenderTableCell(cellTag, null, -1, -1, writer);
        }

        protected override void PrintNullExpressionInstanceTableCell(IlrDTCellData cell, TextWriter writer)
        {
            HCell cellTag = new HCell();
            cellTag.CssClass = TableCoreUtility.Css(colIndex, _conditionCount);
            cellTag.Rowspan = cell.GetRowSpan();
            cellTag.Colspan = cell.GetColSpan();
            cellTag.Id = new DTCellDescriptor(rowIndex, colIndex).ToString();

            RenderTableCell(cellTag, null, -1, -1, writer);
        }

        protected override
        void PrintNullParameterTableCell(int parameterIndex, int nbParams, IlrDTCellData cell,
                                         TextWriter writer)
        {
            HCell cellTag = new HCell();
            cellTag.CssClass = TableCoreUtility.Css(colIndex, _conditionCount);
            cellTag.Rowspan = cell.GetRowSpan();
            cellTag.Colspan = cell.GetColSpan();
            // Only cells with several parameters get a per-argument id; a single parameter uses
            // the plain cell id, as PrintOneParameterTableCell does.
            cellTag.Id = nbParams > 1 ? new DTArgumentDescriptor(rowIndex, colIndex, parameterIndex).ToString() : new DTCellDescriptor(rowIndex, colIndex).ToString();

            RenderTableCell(cellTag, null, -1, -1, writer);
        }

        protected override
        void PrintOneParameterTableCell(IlrDTExpressionParameter parameter, IlrDTCellData cell,
                                        TextWriter writer)
        {
            HCell cellTag = new HCell();
            cellTag.CssClass = TableCoreUtility.Css(colIndex, _conditionCount);
            cellTag.Rowspan = cell.GetRowSpan();
            cellTag.Colspan = cell.GetColSpan();
            cellTag.Id = new DTCellDescriptor(rowIndex, colIndex).ToString();

            // Start and end both 0 show only the first argument.
            RenderTableCell(cellTag, cell, 0, 0, writer);
        }

        protected override
        void PrintParameterTableCell(int parameterIndex, IlrDTCellData cell,
                                     IlrDTExpressionParameter parameter, TextWriter writer)
        {
            HCell cellTag = new HCell();
            cellTag.CssClass = TableCoreUtility.Css(colIndex, _conditionCount);
            cellTag.Rowspan = cell.GetRowSpan();
            cellTag.Colspan = cell.GetColSpan();
            cellTag.Id = new DTArgumentDescriptor(
                rowIndex, colIndex, parameterIndex).ToString();

            // Equal start and end indexes show just this parameter's value, without the
            // comma-joined list.
            RenderTableCell(cellTag, cell, parameterIndex, parameterIndex, writer);
        }

        protected override void PrintExpressionInstanceTableCell(IlrDTExpressionInstance expressionInstance, IlrDTCellData cell, TextWriter writer)
        {
            HCell cellTag = new HCell();
            cellTag.CssClass = TableCoreUtility.Css(colIndex, _conditionCount);
            cellTag.Rowspan = cell.GetRowSpan();
            cellTag.Colspan = cell.GetColSpan();
            cellTag.Id = new DTCellDescriptor(rowIndex, colIndex).ToString();

            RenderTableCell(cellTag, cell, 0, 0, writer);
        }

        protected override
        void PrintParametersTableCell(IList<IlrDTExpressionParameter> parameters,
                                      IlrDTCellData cell, TextWriter writer)
        {
            HCell cellTag = new HCell();
            cellTag.CssClass = TableCoreUtility.Css(colIndex, _conditionCount);
            cellTag.Rowspan = cell.GetRowSpan();
            cellTag.Colspan = cell.GetColSpan();
            cellTag.Id = new DTCellDescriptor(rowIndex, colIndex).ToString();

            // Start 0 and end parameters.Count list every argument, e.g. three parameters render
            // as "a, b, c".
            RenderTableCell(cellTag, cell, 0, parameters.Count, writer);
        }

        /// <summary>
        /// Print cell data
        /// endIndex is exclusive
        /// </summary>
        private void RenderTableCell(HCell tableCell, IlrDTCellData cellData, int startIndex, int endIndex,
                                     TextWriter writer)
        {
            // Recorded before any text is built, so empty cells appear in CoreDescriptors too.
            _coreDescriptors.Add(tableCell.Id);
            AppendCellAlignment(tableCell);
            string displayText = "&nbsp;";

            if (cellData != null)
            {
                // Only the first argument goes through DecorateTableCell, which may also add
                // classes or return replacement text; later arguments are appended plainly.
                displayText = DecorateTableCell(tableCell, cellData, startIndex);
                if (endIndex > startIndex)
                {
                    // endIndex is exclusive, e.g. start 0 and end 3 append arguments 1 and 2 after
                    // the first.
                    for (int i = startIndex + 1; i < endIndex; i++)
                    {
                        displayText += ", ";
                        displayText += CreateDisplayText(cellData, i);
                    }
                }
            }

            tableCell.PrintStart(writer);
            writer.Write(displayText);
            tableCell.PrintEnd(writer);
        }

        private string DecorateTableCell(HCell tableCell, IlrDTCellData cell, int argumentIndex)
        {
            DTExpressionInstance instance = Utilities.GetExpressionInstance(cell);
            if (instance == null)
            {
                // A cell without an expression instance shows as a non-breaking space, with no
                // class changes.
                return "&nbsp;";
            }

            // Cells with nothing to edit, or with an otherwise predicate, are italicised and, when
            // their column is editable, listed as read-only cells.
            if (instance.PlaceHolders.Count == 0 || instance.IsOtherwisePredicate)
            {
                if (!_colReadOnly[colIndex])
                {
                    _readOnlyCells.Add(new DTCellDescriptor(cell.GetRow(), colIndex).ToString());
                }

                tableCell.CssClass += " ilrn-dt-italic";
                DTCondition condition = cell.GetDTElement() as DTCondition;
                // For a condition overriding its expression and carrying an operator, the cell
                // shows the operator predicate's short text instead of argument values.
                if (condition != null && condition.Expression.OverridesExpression)
                {
                    PropertyGrid pm = new PropertyGrid(_context,
                                                       new DTCellDescriptor(cell.GetRow(),
                                                                            colIndex));
                    LocalizedTypeDescriptor ltd = pm.GetSelectedCellsDescriptors();
                    DTConditionCellDescriptor ccd =
                        ltd.OwnerObject as DTConditionCellDescriptor;
                    if (ccd != null)
                    {
                        if (ccd.Operator != null)
                        {
                            IlrVocabulary voc = _context.Document.GetVocabulary();
                            IlrFactType factType = voc.GetFactType(ccd.Operator.Predicate.GetFactTypeId());
                            string predicate =
                                IlrDTPredicateHelper.GetPredicateShortText(_context.Document,
                                    voc,
                                    factType);
                            return
                                System.Web.HttpUtility.HtmlEncode(predicate);
                        }
                    }
                }
            }

            string emptyText = "&nbsp;";
            // For action cells, a disabled action gets its class and the localized disabled text,
            // which is shown only when the value text is empty.
            if (!instance.IsConditionExpression)
            {
                PropertyGrid pm = new PropertyGrid(_context,
                                                   new DTCellDescriptor(rowIndex, colIndex));
                LocalizedTypeDescriptor ltd = pm.GetSelectedCellsDescriptors();
                DTActionCellDescriptor acd = ltd.OwnerObject as DTActionCellDescriptor;
                if (acd != null && !acd.Enabled)
                {
                    tableCell.CssClass += " ilrn-dt-disabled";
                    emptyText = Localisation.IsDisabled;
                }
            }

            string format = null;
            // A format applies only when the column has an entry at this argument index; a null or
            // shorter array leaves it null.
            if (_parameterFormats[colIndex] != null &&
                _parameterFormats[colIndex].Length > argumentIndex)
            {
                format = _parameterFormats[colIndex][argumentIndex];
            }

            string name = DTUtilities.GetDisplayText(instance, argumentIndex, _context.Document.Culture, format);
            // Non-empty text is HTML-encoded; otherwise the fallback chosen above is returned.
            if (!String.IsNullOrEmpty(name))
            {
                return System.Web.HttpUtility.HtmlEncode(name);
            }
            else
            {
                return emptyText;
            }
        }

        private string CreateDisplayText(IlrDTCellData cell, int argumentIndex)
        {
            // Repeats the value lookup from DecorateTableCell without its styling or read-only
            // tracking, and always falls back to a non-breaking space.
            DTExpressionInstance instance = Utilities.GetExpressionInstance(cell);

            string format = null;
            if (_parameterFormats[colIndex] != null &&
                _parameterFormats[colIndex].Length > argumentIndex)
            {
                format = _parameterFormats[colIndex][argumentIndex];
            }

            string name = DTUtilities.GetDisplayText(instance, argumentIndex, _context.Document.Culture, format);
            if (!String.IsNullOrEmpty(name))
            {
                return System.Web.HttpUtility.HtmlEncode(name);
            }
            else
            {
                return "&nbsp;";
            }
        }

        private void AppendCellAlignment(HCell cell)
        {
            // Center and any unlisted alignment both get the center class.
            switch (_textAlign[colIndex])
            {
                case StringAlignment.Near:
                    cell.CssClass += ' ' + TableCoreUtility.Css(TableCoreCss.Near);
                    break;

                case StringAlignment.Far:
                    cell.CssClass += ' ' + TableCoreUtility.Css(TableCoreCss.Far);
                    break;

                case StringAlignment.Center:
                default:
                    cell.CssClass += ' ' + TableCoreUtility.Css(TableCoreCss.Center);
                    break;
            }
        }
    }
}
