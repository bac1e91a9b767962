// Stand-in for the ILOG decision table editing layer (ILOG.Rules.Dtx.RuleTeamServer): descriptors
// that locate rows, columns, cells and parameters of the grid (and, when bound to an editor,
// show their properties), the editor (DTEdit) and its commands.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using ILOG.Rules.BusinessModel;
using ILOG.Rules.ComponentModel;
using ILOG.Rules.Dt.Model.Common;
using ILOG.Rules.Dt.Model.Expression;
using ILOG.Rules.Dtx.Forms;

namespace ILOG.Rules.Dtx.RuleTeamServer
{
    /// <summary>
    /// What a descriptor locates. Client descriptors count the columns across the grid (Cell,
    /// EXPRESSION_COLUMN); editor descriptors count them among the conditions (ActCC, ArgC, ColC)
    /// or the actions (ActAC, ArgA, ColA). Several names share a value where they mean the same.
    /// A row descriptor has the value 32767.
    /// </summary>
    public enum DTGridType
    {
        HCondition = 1,
        ActCC = 1,
        HAction = 2,
        ActAC = 2,
        DTAction = 2,
        DTCAction = 2,
        HGrid = 3,
        ColC = 3,
        DTCondition = 3,
        HAll = 4,
        ColA = 4,
        ArgC = 5,
        EXPRESSION_VALUE = 5,
        ArgA = 6,
        ARGUMENT_CELL = 6,
        EXPRESSION_COLUMN = 8,
        CONDITION_COLUMN = 9,
        ACTION_COLUMN = 10,
        Cell = 176,
        CELL = 176,
        CellT = 177,
        CellInError = 178
    }

    /// <summary>
    /// Locates a part of the grid: -1 for an index that does not apply. Its text form is
    /// "type_row_column_argument".
    /// </summary>
    public class DTGridDescriptor : DTableComponent
    {
        public DTGridDescriptor()
        {
            RowIndex = -1;
            ColumnIndex = -1;
            ArgumentIndex = -1;
        }

        [Browsable(false)]
        public DTGridType ElementType { get; set; }

        [Browsable(false)]
        public int RowIndex { get; set; }

        [Browsable(false)]
        public int ColumnIndex { get; set; }

        [Browsable(false)]
        public int ArgumentIndex { get; set; }

        /// <summary>
        /// The element a descriptor made by a PropertyTable stands for.
        /// </summary>
        internal DTElement Element { get; set; }

        internal T Bound<T>() where T : DTElement
        {
            T element = Element as T;
            if (element == null)
            {
                throw new InvalidOperationException("The descriptor is not bound to an element of a table");
            }
            return element;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2}_{3}", (int)ElementType, RowIndex, ColumnIndex, ArgumentIndex);
        }
    }

    public class DTRowDescriptor : DTGridDescriptor
    {
        public DTRowDescriptor()
        {
            ElementType = (DTGridType)32767;
        }

        public DTRowDescriptor(int rowIndex)
            : this()
        {
            RowIndex = rowIndex;
        }
    }

    /// <summary>
    /// A column; bound to an editor, it shows the column's title, width, alignment and formats.
    /// </summary>
    public class DTColumnDescriptor : DTGridDescriptor
    {
        public DTColumnDescriptor()
        {
            ElementType = DTGridType.EXPRESSION_COLUMN;
        }

        public DTColumnDescriptor(int columnIndex)
            : this()
        {
            ColumnIndex = columnIndex;
        }

        [LocalizedDisplayName("DTColumn.Title.DisplayName")]
        [LocalizedDescription("DTColumn.Title.Description")]
        public string Title
        {
            get { return Bound<DTDefinition>().Xml.GetAttribute("Title"); }
            set { Bound<DTDefinition>().Xml.SetAttribute("Title", value ?? string.Empty); }
        }

        [LocalizedDisplayName("DTColumn.Width.DisplayName")]
        [LocalizedDescription("DTColumn.Width.Description")]
        [DefaultValue(PropertyColumn.DefaultWidth)]
        public int Width
        {
            get { return new PropertyColumn(Bound<DTDefinition>()).Width; }
            set
            {
                if (value < 10)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                Bound<DTDefinition>().Xml.SetAttribute("Width", value.ToString(CultureInfo.InvariantCulture));
            }
        }

        [LocalizedDisplayName("DTColumn.TextAlign.DisplayName")]
        [LocalizedDescription("DTColumn.TextAlign.Description")]
        [DefaultValue(StringAlignment.Center)]
        public StringAlignment TextAlign
        {
            get { return new PropertyColumn(Bound<DTDefinition>()).TextAlign; }
            set { Bound<DTDefinition>().Xml.SetAttribute("TextAlign", value.ToString()); }
        }

        [LocalizedDisplayName("DTColumn.ParameterFormats.DisplayName")]
        [LocalizedDescription("DTColumn.ParameterFormats.Description")]
        public string ParameterFormats
        {
            get { return Bound<DTDefinition>().Xml.GetAttribute("ParameterFormats"); }
            set { Bound<DTDefinition>().Xml.SetAttribute("ParameterFormats", value ?? string.Empty); }
        }
    }

    public class DTCellDescriptor : DTGridDescriptor
    {
        public DTCellDescriptor()
        {
            ElementType = DTGridType.Cell;
        }

        public DTCellDescriptor(int rowIndex, int columnIndex)
            : this(DTGridType.Cell, rowIndex, columnIndex)
        {
        }

        public DTCellDescriptor(DTGridType elementType, int rowIndex, int columnIndex)
        {
            ElementType = elementType;
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
        }
    }

    /// <summary>
    /// A parameter of a cell.
    /// </summary>
    public class DTArgumentDescriptor : DTCellDescriptor
    {
        public DTArgumentDescriptor()
        {
            ArgumentIndex = 0;
        }

        public DTArgumentDescriptor(int rowIndex, int columnIndex, int argumentIndex)
            : this(DTGridType.Cell, rowIndex, columnIndex, argumentIndex)
        {
        }

        public DTArgumentDescriptor(DTGridType elementType, int rowIndex, int columnIndex, int argumentIndex)
            : base(elementType, rowIndex, columnIndex)
        {
            ArgumentIndex = argumentIndex;
        }
    }

    /// <summary>
    /// An action cell; it shows whether the action is enabled.
    /// </summary>
    public class DTActionCellDescriptor : DTCellDescriptor
    {
        internal DTActionCellDescriptor(int rowIndex, int columnIndex)
            : base(DTGridType.ActAC, rowIndex, columnIndex)
        {
        }

        [LocalizedDisplayName("DTAction.Enabled.DisplayName")]
        [LocalizedDescription("DTAction.Enabled.Description")]
        [DefaultValue(true)]
        public bool Enabled
        {
            get { return Bound<DTAction>().Enabled; }
            set { Bound<DTAction>().Enabled = value; }
        }
    }

    /// <summary>
    /// The predicate of a cell that has its own expression: the fact type it tests.
    /// </summary>
    public class DTPredicate
    {
        private readonly string _factTypeId;

        internal DTPredicate(string factTypeId)
        {
            _factTypeId = factTypeId;
        }

        public string GetFactTypeId()
        {
            return _factTypeId;
        }
    }

    public class DTOperator
    {
        internal DTOperator(DTPredicate predicate)
        {
            Predicate = predicate;
        }

        public DTPredicate Predicate { get; private set; }
    }

    /// <summary>
    /// A condition cell; it shows whether it is an otherwise condition.
    /// </summary>
    public class DTConditionCellDescriptor : DTCellDescriptor
    {
        internal DTConditionCellDescriptor(int rowIndex, int columnIndex)
            : base(DTGridType.ActCC, rowIndex, columnIndex)
        {
        }

        [LocalizedDisplayName("DTCondition.Otherwise.DisplayName")]
        [LocalizedDescription("DTCondition.Otherwise.Description")]
        [DefaultValue(false)]
        public bool Otherwise
        {
            get { return Bound<DTCondition>().Expression.IsOtherwisePredicate; }
            set
            {
                DTExpressionInstance expression = Bound<DTCondition>().Expression;
                if (value)
                {
                    expression.SetOtherwise();
                }
                else if (expression.IsOtherwisePredicate)
                {
                    expression.Clear();
                }
            }
        }

        /// <summary>
        /// For a cell with its own expression, the operator it applies: its predicate tests the
        /// first member of the model named in that expression. Null otherwise.
        /// </summary>
        [Browsable(false)]
        public DTOperator Operator
        {
            get
            {
                DTCondition condition = Bound<DTCondition>();
                if (!condition.Expression.OverridesExpression)
                {
                    return null;
                }
                DTDocument document = (DTDocument)condition.Model;
                ILOG.Rules.Brl.BalElement member = ILOG.Rules.Brl.BalChecker.Check(condition.Expression.Text, document.ExpressionManager.Vocabulary(null),
                    ILOG.Rules.Brl.BalTextKind.Condition, false, new List<ILOG.Rules.Brl.IlrBRLMarker>())
                    .FirstOrDefault(e => e.Phrase != null && e.Phrase.Member != null);
                return member == null ? null : new DTOperator(new DTPredicate(member.Phrase.Member.FullName));
            }
        }
    }

    /// <summary>
    /// A placeholder of a column: its text and its display format.
    /// </summary>
    public class DTPlaceHolderDescriptor : DTableComponent
    {
        private readonly DTDefinition _definition;
        private readonly int _index;

        internal DTPlaceHolderDescriptor(DTDefinition definition, int index)
        {
            _definition = definition;
            _index = index;
        }

        [LocalizedDisplayName("DTPlaceHolder.Label.DisplayName")]
        [LocalizedDescription("DTPlaceHolder.Label.Description")]
        [ReadOnly(true)]
        public string Label
        {
            get { return _definition.ExpressionDefinition.PlaceHolders[_index].Label; }
        }

        [LocalizedDisplayName("DTPlaceHolder.Format.DisplayName")]
        [LocalizedDescription("DTPlaceHolder.Format.Description")]
        public string Format
        {
            get
            {
                string[] formats = _definition.Xml.GetAttribute("ParameterFormats").Split('|');
                return _index < formats.Length ? formats[_index] : string.Empty;
            }
            set
            {
                List<string> formats = _definition.Xml.GetAttribute("ParameterFormats").Split('|').ToList();
                while (formats.Count <= _index)
                {
                    formats.Add(string.Empty);
                }
                formats[_index] = value ?? string.Empty;
                _definition.Xml.SetAttribute("ParameterFormats", string.Join("|", formats).TrimEnd('|'));
            }
        }
    }

    public static class DTGridDescriptorUtilities
    {
        /// <summary>
        /// The descriptor of a text "type_row_column_argument", or null when the text is not one.
        /// </summary>
        public static DTGridDescriptor GetDescriptorFromString(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            string[] parts = text.Split('_');
            int[] values = new int[] { 0, -1, -1, -1 };
            for (int i = 0; i < parts.Length && i < 4; i++)
            {
                if (!int.TryParse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out values[i]))
                {
                    return null;
                }
            }
            return Create((DTGridType)values[0], values[1], values[2], values[3]);
        }

        private static DTGridDescriptor Create(DTGridType type, int row, int column, int argument)
        {
            DTGridDescriptor descriptor;
            if (row >= 0 && column >= 0 && argument >= 0)
            {
                descriptor = new DTArgumentDescriptor(row, column, argument);
            }
            else if (row >= 0 && column >= 0)
            {
                descriptor = new DTCellDescriptor(row, column);
            }
            else if (column >= 0)
            {
                descriptor = new DTColumnDescriptor(column);
            }
            else if (row >= 0)
            {
                descriptor = new DTRowDescriptor(row);
            }
            else
            {
                descriptor = new DTGridDescriptor();
            }
            descriptor.ElementType = type;
            return descriptor;
        }

        /// <summary>
        /// The descriptor of the element at an origin path of the document (see DTXMLHelper): its
        /// row, its column across the grid and its parameter.
        /// </summary>
        public static DTGridDescriptor GetDescriptorFromOrigin(DTDocument document, string origin)
        {
            int row = -1;
            int column = -1;
            int argument = -1;
            int conditions = document.ConditionDefinitions.Count;
            Match match = Regex.Match(origin ?? string.Empty, "dt:Row\\[(\\d+)\\]");
            if (match.Success)
            {
                row = int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
            }
            match = Regex.Match(origin ?? string.Empty, "dt:(Condition|Action|ConditionDefinition|ActionDefinition)\\[(\\d+)\\]");
            if (match.Success)
            {
                column = int.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture);
                if (match.Groups[1].Value.StartsWith("Action", StringComparison.Ordinal))
                {
                    column += conditions;
                }
            }
            match = Regex.Match(origin ?? string.Empty, "dt:Param\\[(\\d+)\\]");
            if (match.Success)
            {
                argument = int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
            }
            return Create(row >= 0 && column >= 0 ? DTGridType.Cell : column >= 0 ? DTGridType.EXPRESSION_COLUMN : row >= 0 ? (DTGridType)32767 : 0,
                row, column, argument);
        }
    }

    /// <summary>
    /// The part of the editor that creates missing cells.
    /// </summary>
    public class DTMatrix
    {
        private readonly DTEdit _edit;

        internal DTMatrix(DTEdit edit)
        {
            _edit = edit;
        }

        /// <summary>
        /// Creates the cell the descriptor locates when its row has none.
        /// </summary>
        public void CreateElement(DTCellDescriptor descriptor)
        {
            DTActionSet row = _edit.GetActionSet(descriptor.RowIndex);
            DTDefinition definition = _edit.GetDefinition(descriptor);
            if (row != null && definition != null)
            {
                row.EnsureCell(definition);
                _edit.Modified();
            }
        }
    }

    /// <summary>
    /// The editor of a decision table document: finds its elements by descriptor and runs
    /// commands on it.
    /// </summary>
    public class DTEdit
    {
        public DTDocument Document { get; set; }

        public bool IsModified { get; private set; }

        internal void Modified()
        {
            IsModified = true;
        }

        /// <summary>
        /// Starts an editing session on the document.
        /// </summary>
        public void Bind()
        {
            if (Document == null)
            {
                throw new InvalidOperationException("No document to edit");
            }
            IsModified = false;
        }

        /// <summary>
        /// Records a change made to the document outside the commands (the editor reads the
        /// document itself, so there is nothing to reload).
        /// </summary>
        public void Refresh()
        {
            IsModified = true;
        }

        public int ConditionCount
        {
            get { return Document.ConditionDefinitions.Count; }
        }

        public DTMatrix Matrix
        {
            get { return new DTMatrix(this); }
        }

        public void Execute(Command command)
        {
            Document.ActionManager.Record();
            command.Execute(this);
            IsModified = true;
        }

        /// <summary>
        /// Whether a descriptor names a condition column, and the column among its side.
        /// </summary>
        internal bool Resolve(DTGridDescriptor descriptor, out int column)
        {
            column = descriptor.ColumnIndex;
            switch (descriptor.ElementType)
            {
                case DTGridType.ActCC:
                case DTGridType.ArgC:
                case DTGridType.ColC:
                case DTGridType.CONDITION_COLUMN:
                    return true;
                case DTGridType.ActAC:
                case DTGridType.ArgA:
                case DTGridType.ColA:
                case DTGridType.ACTION_COLUMN:
                    return false;
                default:
                    int conditions = ConditionCount;
                    if (column >= conditions)
                    {
                        column -= conditions;
                        return false;
                    }
                    return true;
            }
        }

        public DTDefinition GetDefinition(DTGridDescriptor descriptor)
        {
            int column;
            IList<DTDefinition> side = Resolve(descriptor, out column) ? Document.ConditionDefinitions : Document.ActionDefinitions;
            return column >= 0 && column < side.Count ? side[column] : null;
        }

        public DTActionSet GetActionSet(int row)
        {
            IList<DTActionSet> rows = Document.ActionSets;
            return row >= 0 && row < rows.Count ? rows[row] : null;
        }

        private DTElement GetCell(DTGridDescriptor descriptor)
        {
            DTActionSet row = GetActionSet(descriptor.RowIndex);
            DTDefinition definition = GetDefinition(descriptor);
            return row == null || definition == null ? null : row.Cell(definition);
        }

        public DTCondition GetCondition(DTCellDescriptor descriptor)
        {
            return GetCell(descriptor) as DTCondition;
        }

        public DTAction GetAction(DTCellDescriptor descriptor)
        {
            return GetCell(descriptor) as DTAction;
        }

        public DTExpressionInstance GetExpressionInstance(DTGridDescriptor descriptor)
        {
            DTExpressionInstanceHolder holder = GetCell(descriptor) as DTExpressionInstanceHolder;
            return holder == null ? null : holder.Expression;
        }

        /// <summary>
        /// The text of a column's expression, or of a cell's (its column's with placeholders when
        /// the row has no such cell yet).
        /// </summary>
        public IlrDTExpressionText GetExpressionText(DTGridDescriptor descriptor)
        {
            DTDefinition definition = GetDefinition(descriptor);
            if (definition == null)
            {
                return null;
            }
            if (descriptor is DTCellDescriptor)
            {
                DTExpressionInstance instance = GetExpressionInstance(descriptor);
                if (instance != null)
                {
                    return instance;
                }
            }
            return definition.ExpressionDefinition.BrlExpressionDefinition;
        }

        /// <summary>
        /// The text of the parameter, or null when the row has no such cell.
        /// </summary>
        public object GetValue(DTArgumentDescriptor descriptor)
        {
            DTExpressionInstance instance = GetExpressionInstance(descriptor);
            return instance == null ? null : instance.GetParameterText(descriptor.ArgumentIndex);
        }
    }

    /// <summary>
    /// The properties of a table for an editor, and its components.
    /// </summary>
    public class PropertyTable
    {
        public PropertyTable(DTEdit edit)
            : this(edit, null)
        {
        }

        public PropertyTable(DTEdit edit, DTGridDescriptor selection)
        {
            Edit = edit;
            Selection = selection;
        }

        public DTEdit Edit { get; private set; }

        public DTGridDescriptor Selection { get; private set; }

        /// <summary>
        /// The component that shows the properties of an element: a column, a condition or action
        /// cell, a row; null for others.
        /// </summary>
        public static DTableComponent GetDTableComponent(PropertyTable table, DTElement element)
        {
            DTDocument document = table.Edit.Document;
            int conditions = document.ConditionDefinitions.Count;
            DTGridDescriptor descriptor = null;
            DTDefinition definition = element as DTDefinition;
            if (definition != null)
            {
                int index = document.ConditionDefinitions.IndexOf(definition);
                descriptor = new DTColumnDescriptor(index >= 0 ? index : conditions + document.ActionDefinitions.IndexOf(definition));
            }
            DTCondition condition = element as DTCondition;
            if (condition != null)
            {
                descriptor = new DTConditionCellDescriptor(document.ActionSets.IndexOf(condition.Row), document.ConditionDefinitions.IndexOf(condition.Definition));
            }
            DTAction action = element as DTAction;
            if (action != null)
            {
                DTActionSet row = (DTActionSet)document.Wrap((System.Xml.XmlElement)action.Xml.ParentNode);
                descriptor = new DTActionCellDescriptor(document.ActionSets.IndexOf(row), conditions + document.ActionDefinitions.IndexOf(action.Definition));
            }
            DTActionSet actionSet = element as DTActionSet;
            if (actionSet != null)
            {
                descriptor = new DTRowDescriptor(document.ActionSets.IndexOf(actionSet));
            }
            if (descriptor != null)
            {
                descriptor.Element = element;
            }
            return descriptor;
        }

        public static IList<DTableComponent> GetPlaceHolderDescriptors(PropertyTable table, DTDefinition definition)
        {
            return Enumerable.Range(0, definition.ExpressionDefinition.PlaceHolders.Count)
                .Select(i => (DTableComponent)new DTPlaceHolderDescriptor(definition, i)).ToList();
        }
    }

    /// <summary>
    /// The presentation of a column: its expression, parameters, alignment, width and formats.
    /// </summary>
    public class PropertyColumn
    {
        internal const int DefaultWidth = 120;

        private readonly DTDefinition _definition;

        public PropertyColumn(PropertyTable table, DTEdit edit, DTColumnDescriptor column)
            : this(edit.GetDefinition(column))
        {
        }

        internal PropertyColumn(DTDefinition definition)
        {
            if (definition == null)
            {
                throw new ArgumentOutOfRangeException("column");
            }
            _definition = definition;
        }

        public DTDefinition Definition
        {
            get { return _definition; }
        }

        public int ParametersCount
        {
            get { return _definition.ExpressionDefinition.PlaceHolders.Count; }
        }

        /// <summary>
        /// The display format of each parameter, or null when the column has none.
        /// </summary>
        public string[] ParameterFormats
        {
            get
            {
                string formats = _definition.Xml.GetAttribute("ParameterFormats");
                return formats.Length == 0 ? null : formats.Split('|');
            }
        }

        public StringAlignment TextAlign
        {
            get
            {
                StringAlignment alignment;
                return Enum.TryParse(_definition.Xml.GetAttribute("TextAlign"), out alignment) ? alignment : StringAlignment.Center;
            }
        }

        public int Width
        {
            get
            {
                int width;
                return int.TryParse(_definition.Xml.GetAttribute("Width"), NumberStyles.Integer, CultureInfo.InvariantCulture, out width) ? width : DefaultWidth;
            }
        }
    }

    /// <summary>
    /// A cell by row and column among the conditions.
    /// </summary>
    public class PropertyCell
    {
        public PropertyCell(DTEdit edit, int rowIndex, int columnIndex)
        {
            Edit = edit;
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
        }

        public DTEdit Edit { get; private set; }

        public int RowIndex { get; private set; }

        public int ColumnIndex { get; private set; }
    }

    /// <summary>
    /// A change of the table, run by DTEdit.Execute.
    /// </summary>
    public abstract class Command
    {
        internal abstract void Execute(DTEdit edit);
    }

    public class AddRowBeforeCommand : Command
    {
        private readonly DTCellDescriptor _at;

        public AddRowBeforeCommand(DTCellDescriptor at)
        {
            _at = at;
        }

        internal override void Execute(DTEdit edit)
        {
            edit.Document.InsertRow(Math.Max(0, _at.RowIndex));
        }
    }

    public class AddRowAfterCommand : Command
    {
        private readonly DTCellDescriptor _at;

        public AddRowAfterCommand(DTCellDescriptor at)
        {
            _at = at;
        }

        internal override void Execute(DTEdit edit)
        {
            edit.Document.InsertRow(Math.Max(0, _at.RowIndex + 1));
        }
    }

    /// <summary>
    /// Adds, after the rows of the cell's partition, a row with the same earlier conditions and
    /// an otherwise condition in the cell's column (the last condition column for an action).
    /// </summary>
    public class AddRowElseCommand : Command
    {
        private readonly DTCellDescriptor _at;

        public AddRowElseCommand(DTCellDescriptor at)
        {
            _at = at;
        }

        internal override void Execute(DTEdit edit)
        {
            DTDocument document = edit.Document;
            IList<DTDefinition> conditions = document.ConditionDefinitions;
            DTActionSet row = edit.GetActionSet(_at.RowIndex);
            if (row == null || conditions.Count == 0)
            {
                return;
            }
            int column;
            if (!edit.Resolve(_at, out column) || column < 0 || column >= conditions.Count)
            {
                column = conditions.Count - 1;
            }
            List<DTDefinition> before = conditions.Take(column).ToList();
            string key = row.ConditionKey(before);
            int last = document.ActionSets.Select((r, i) => new { r, i }).Where(x => x.r.ConditionKey(before) == key).Max(x => x.i);
            DTActionSet added = document.InsertRow(last + 1);
            foreach (DTDefinition definition in before)
            {
                DTCondition condition = row.Cell(definition) as DTCondition;
                if (condition != null)
                {
                    added.Xml.AppendChild(condition.Xml.CloneNode(true));
                }
            }
            ((DTCondition)added.EnsureCell(conditions[column])).Expression.SetOtherwise();
        }
    }

    public class DeleteRowCommand : Command
    {
        private readonly DTCellDescriptor _at;

        public DeleteRowCommand(DTCellDescriptor at)
        {
            _at = at;
        }

        internal override void Execute(DTEdit edit)
        {
            DTActionSet row = edit.GetActionSet(_at.RowIndex);
            if (row != null)
            {
                edit.Document.RemoveRow(row);
            }
        }
    }

    public class AddColumnBeforeCommand : Command
    {
        private readonly DTCellDescriptor _at;

        public AddColumnBeforeCommand(DTCellDescriptor at)
        {
            _at = at;
        }

        internal override void Execute(DTEdit edit)
        {
            int column;
            bool condition = edit.Resolve(_at, out column);
            edit.Document.InsertDefinition(condition, Math.Max(0, column));
        }
    }

    public class AddColumnAfterCommand : Command
    {
        private readonly DTCellDescriptor _at;

        public AddColumnAfterCommand(DTCellDescriptor at)
        {
            _at = at;
        }

        internal override void Execute(DTEdit edit)
        {
            int column;
            bool condition = edit.Resolve(_at, out column);
            edit.Document.InsertDefinition(condition, Math.Max(0, column + 1));
        }
    }

    public class DeleteColumnCommand : Command
    {
        private readonly DTCellDescriptor _at;

        public DeleteColumnCommand(DTCellDescriptor at)
        {
            _at = at;
        }

        internal override void Execute(DTEdit edit)
        {
            DTDefinition definition = edit.GetDefinition(_at);
            if (definition != null)
            {
                edit.Document.RemoveDefinition(definition);
            }
        }
    }

    /// <summary>
    /// Orders the rows by the values of a column (as numbers when they all are).
    /// </summary>
    public class SortConditionCommand : Command
    {
        private readonly DTColumnDescriptor _column;
        private readonly bool _ascending;

        public SortConditionCommand(DTColumnDescriptor column, bool ascending)
        {
            _column = column;
            _ascending = ascending;
        }

        internal override void Execute(DTEdit edit)
        {
            DTDefinition definition = edit.GetDefinition(_column);
            if (definition == null)
            {
                return;
            }
            DTDocument document = edit.Document;
            List<KeyValuePair<DTActionSet, string>> rows = document.ActionSets.Select(r =>
            {
                DTExpressionInstanceHolder cell = r.Cell(definition) as DTExpressionInstanceHolder;
                string value = cell == null || cell.Expression.IsOtherwisePredicate ? null : string.Join(" ", cell.Expression.GetParameters().Select(p => p.GetText()));
                return new KeyValuePair<DTActionSet, string>(r, value);
            }).ToList();
            decimal unused;
            bool numbers = rows.All(r => r.Value == null || decimal.TryParse(r.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out unused));
            Comparison<KeyValuePair<DTActionSet, string>> compare = (a, b) =>
            {
                if (a.Value == null || b.Value == null)
                {
                    return a.Value == null ? (b.Value == null ? 0 : 1) : -1;
                }
                int result = numbers
                    ? decimal.Parse(a.Value, CultureInfo.InvariantCulture).CompareTo(decimal.Parse(b.Value, CultureInfo.InvariantCulture))
                    : string.Compare(a.Value, b.Value, document.Culture, CompareOptions.IgnoreCase);
                return _ascending ? result : -result;
            };
            List<KeyValuePair<DTActionSet, string>> sorted = rows.Select((r, i) => new { r, i }).OrderBy(x => x.r, Comparer<KeyValuePair<DTActionSet, string>>.Create(compare))
                .ThenBy(x => x.i).Select(x => x.r).ToList();
            document.SetRowOrder(sorted.Select(r => r.Key).ToList());
        }
    }

    /// <summary>
    /// Sets the text of one parameter of a cell, creating the cell when the row has none.
    /// </summary>
    public class ValueEditCommand : Command
    {
        private readonly DTArgumentDescriptor _target;
        private readonly string _value;

        public ValueEditCommand(DTArgumentDescriptor target, string value)
        {
            _target = target;
            _value = value;
        }

        internal override void Execute(DTEdit edit)
        {
            DTActionSet row = edit.GetActionSet(_target.RowIndex);
            DTDefinition definition = edit.GetDefinition(_target);
            if (row == null || definition == null)
            {
                throw new ArgumentOutOfRangeException("target", "No cell at " + _target);
            }
            DTExpressionInstanceHolder cell = (DTExpressionInstanceHolder)row.EnsureCell(definition);
            cell.Expression.SetParameterText(Math.Max(0, _target.ArgumentIndex), _value);
        }
    }
}
