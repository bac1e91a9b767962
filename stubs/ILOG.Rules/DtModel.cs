// Stand-in for the ILOG decision table model, continued (ILOG.Rules.Dt.Model.*): the table over
// its XML element, the column expressions, the cell grid and its HTML printer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml;
using ILOG.Rules.Brl;
using ILOG.Rules.Brl.Brldf;
using ILOG.Rules.Brl.Parsing;
using ILOG.Rules.Brl.Syntaxtree;
using ILOG.Rules.Dt.Model.Expression;
using ILOG.Rules.Dtx;
using ILOG.Rules.Model;
using ILOG.Rules.Parser;

namespace ILOG.Rules.Dt.Model.Common
{
    /// <summary>
    /// A decision table over its XML: columns (condition then action definitions) and rows.
    /// Every model object wraps its XML element; one object stands for one element.
    /// </summary>
    public abstract class DTModel
    {
        private XmlDocument _xml;
        private readonly Dictionary<XmlElement, DTElement> _wrappers = new Dictionary<XmlElement, DTElement>();

        internal XmlDocument Xml
        {
            get { return _xml; }
        }

        internal void SetXml(XmlDocument xml)
        {
            if (xml.DocumentElement == null || xml.DocumentElement.NamespaceURI != RuleArtifactType.DecisionTable.Namespace)
            {
                throw new FormatException("Not a decision table: the root element must be in " + RuleArtifactType.DecisionTable.Namespace);
            }
            _xml = xml;
            _wrappers.Clear();
            XmlElement body = Child(xml.DocumentElement, "Body", true);
            Child(body, "Structure", true);
            Child(body, "Contents", true);
        }

        public XmlElement DocumentElement
        {
            get { return _xml == null ? null : _xml.DocumentElement; }
        }

        internal XmlElement BodyXml
        {
            get { return Child(DocumentElement, "Body", true); }
        }

        /// <summary>
        /// The element standing for the whole table.
        /// </summary>
        public DTElement BodyElement
        {
            get { return Wrap(BodyXml); }
        }

        internal XmlElement Child(XmlElement parent, string name, bool create)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                if (node is XmlElement && node.LocalName == name && node.NamespaceURI == RuleArtifactType.DecisionTable.Namespace)
                {
                    return (XmlElement)node;
                }
            }
            if (!create)
            {
                return null;
            }
            XmlElement child = CreateElement(name);
            parent.AppendChild(child);
            return child;
        }

        internal XmlElement CreateElement(string name)
        {
            return _xml.CreateElement(name, RuleArtifactType.DecisionTable.Namespace);
        }

        internal DTElement Wrap(XmlElement xml)
        {
            if (xml == null)
            {
                return null;
            }
            DTElement element;
            if (!_wrappers.TryGetValue(xml, out element))
            {
                switch (xml.LocalName)
                {
                    case "ConditionDefinition":
                    case "ActionDefinition":
                        element = new DTDefinition(this, xml);
                        break;
                    case "Row":
                        element = new DTActionSet(this, xml);
                        break;
                    case "Condition":
                        element = new DTCondition(this, xml);
                        break;
                    case "Action":
                        element = new DTAction(this, xml);
                        break;
                    default:
                        element = new DTElement(this, xml);
                        break;
                }
                _wrappers[xml] = element;
            }
            return element;
        }

        private XmlElement Structure
        {
            get { return Child(BodyXml, "Structure", true); }
        }

        private XmlElement Contents
        {
            get { return Child(BodyXml, "Contents", true); }
        }

        private IList<DTDefinition> Definitions(string name)
        {
            return Structure.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == name).Select(e => (DTDefinition)Wrap(e)).ToList();
        }

        public IList<DTDefinition> ConditionDefinitions
        {
            get { return Definitions("ConditionDefinition"); }
        }

        public IList<DTDefinition> ActionDefinitions
        {
            get { return Definitions("ActionDefinition"); }
        }

        /// <summary>
        /// The rows.
        /// </summary>
        public IList<DTActionSet> ActionSets
        {
            get { return Contents.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "Row").Select(e => (DTActionSet)Wrap(e)).ToList(); }
        }

        internal DTDefinition DefinitionById(string id)
        {
            return ConditionDefinitions.Concat(ActionDefinitions).FirstOrDefault(d => d.Xml.GetAttribute("Id") == id);
        }

        /// <summary>
        /// A new empty column at index among the conditions or the actions.
        /// </summary>
        internal DTDefinition InsertDefinition(bool isCondition, int index)
        {
            IList<DTDefinition> side = isCondition ? ConditionDefinitions : ActionDefinitions;
            XmlElement xml = CreateElement(isCondition ? "ConditionDefinition" : "ActionDefinition");
            int number = 1;
            while (DefinitionById((isCondition ? "C" : "A") + number) != null)
            {
                number++;
            }
            xml.SetAttribute("Id", (isCondition ? "C" : "A") + number);
            xml.AppendChild(CreateElement("ExpressionDefinition"));
            if (index < side.Count)
            {
                Structure.InsertBefore(xml, side[index].Xml);
            }
            else if (isCondition && ActionDefinitions.Count > 0)
            {
                Structure.InsertBefore(xml, ActionDefinitions[0].Xml);
            }
            else
            {
                Structure.AppendChild(xml);
            }
            return (DTDefinition)Wrap(xml);
        }

        internal void RemoveDefinition(DTDefinition definition)
        {
            foreach (DTActionSet row in ActionSets)
            {
                DTElement cell = row.Cell(definition);
                if (cell != null)
                {
                    row.Xml.RemoveChild(cell.Xml);
                }
            }
            Structure.RemoveChild(definition.Xml);
        }

        /// <summary>
        /// A new empty row at index.
        /// </summary>
        internal DTActionSet InsertRow(int index)
        {
            IList<DTActionSet> rows = ActionSets;
            XmlElement xml = CreateElement("Row");
            if (index < rows.Count)
            {
                Contents.InsertBefore(xml, rows[index].Xml);
            }
            else
            {
                Contents.AppendChild(xml);
            }
            return (DTActionSet)Wrap(xml);
        }

        internal void RemoveRow(DTActionSet row)
        {
            Contents.RemoveChild(row.Xml);
        }

        internal void SetRowOrder(IList<DTActionSet> rows)
        {
            foreach (DTActionSet row in rows)
            {
                Contents.AppendChild(row.Xml);
            }
        }
    }

    /// <summary>
    /// A column: its expression and its presentation (title, width, alignment, formats).
    /// </summary>
    public class DTDefinition : DTElement
    {
        internal DTDefinition(DTModel model, XmlElement xml)
            : base(model, xml)
        {
        }

        internal DTDocument Document
        {
            get { return (DTDocument)Model; }
        }

        internal bool IsCondition
        {
            get { return Xml.LocalName == "ConditionDefinition"; }
        }

        internal XmlElement ExpressionXml
        {
            get { return Model.Child(Xml, "ExpressionDefinition", false); }
        }

        public DTExpressionDefinition ExpressionDefinition
        {
            get { return new DTExpressionDefinition(this); }
        }

        public IlrDTExpressionManager ExpressionManager
        {
            get { return Document.ExpressionManager; }
        }

        /// <summary>
        /// Sets the expression of the column; the cells keep their parameters. The culture, when
        /// given, stores the text as that culture's translation instead.
        /// </summary>
        public void SetExpressionText(string text, CultureInfo culture)
        {
            if (culture != null)
            {
                Document.ResourceManager.SetResource(this, culture, "EXPRESSION", text);
                return;
            }
            Model.Child(Xml, "ExpressionDefinition", true).InnerText = text ?? string.Empty;
        }
    }

    /// <summary>
    /// A row of the table: its condition and action cells.
    /// </summary>
    public class DTActionSet : DTElement
    {
        internal DTActionSet(DTModel model, XmlElement xml)
            : base(model, xml)
        {
        }

        /// <summary>
        /// The cell of the column in this row, or null.
        /// </summary>
        internal DTElement Cell(DTDefinition definition)
        {
            string id = definition.Xml.GetAttribute("Id");
            string name = definition.IsCondition ? "Condition" : "Action";
            XmlElement xml = Xml.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == name && e.GetAttribute("Def") == id);
            return Model.Wrap(xml);
        }

        internal DTElement EnsureCell(DTDefinition definition)
        {
            DTElement cell = Cell(definition);
            if (cell == null)
            {
                XmlElement xml = Model.CreateElement(definition.IsCondition ? "Condition" : "Action");
                xml.SetAttribute("Def", definition.Xml.GetAttribute("Id"));
                Xml.AppendChild(xml);
                cell = Model.Wrap(xml);
            }
            return cell;
        }

        /// <summary>
        /// The texts of the row's conditions in these columns, as one key.
        /// </summary>
        internal string ConditionKey(IEnumerable<DTDefinition> definitions)
        {
            return string.Join("\u0002", definitions.Select(d =>
            {
                DTCondition condition = Cell(d) as DTCondition;
                return condition == null ? "\u0001" : condition.Expression.Text;
            }));
        }
    }

    /// <summary>
    /// The BAL text of a column expression.
    /// </summary>
    public class ExpressionDefinition : IlrDTExpressionText
    {
        internal ExpressionDefinition(DTDefinition definition)
        {
            Definition = definition;
        }

        internal DTDefinition Definition { get; private set; }

        internal override DTTemplate Template
        {
            get { return DTTemplate.Of(Definition); }
        }

        internal override bool IsCondition
        {
            get { return Definition.IsCondition; }
        }

        public override string GetExpressionText()
        {
            return Definition.ExpressionDefinition.Text;
        }
    }
}

namespace ILOG.Rules.Dt.Model.Common.IO
{
    public static class DTXMLHelper
    {
        /// <summary>
        /// The path of an element in its table: "dt:Body", "dt:Structure/dt:ConditionDefinition[0]",
        /// "dt:Contents/dt:Row[2]", "dt:Contents/dt:Row[2]/dt:Action[1]" (indexes from 0, cells by
        /// column among the conditions or the actions).
        /// </summary>
        public static string GetElementPath(DTElement element)
        {
            DTModel model = element.Model;
            DTDefinition definition = element as DTDefinition;
            if (definition != null)
            {
                IList<DTDefinition> side = definition.IsCondition ? model.ConditionDefinitions : model.ActionDefinitions;
                return "dt:Structure/dt:" + element.Xml.LocalName + "[" + side.IndexOf(definition) + "]";
            }
            DTActionSet row = element as DTActionSet;
            if (row != null)
            {
                return "dt:Contents/dt:Row[" + model.ActionSets.IndexOf(row) + "]";
            }
            DTCondition condition = element as DTCondition;
            if (condition != null)
            {
                return GetElementPath(condition.Row) + "/dt:Condition[" + model.ConditionDefinitions.IndexOf(condition.Definition) + "]";
            }
            DTAction action = element as DTAction;
            if (action != null)
            {
                DTActionSet owner = (DTActionSet)model.Wrap((XmlElement)action.Xml.ParentNode);
                return GetElementPath(owner) + "/dt:Action[" + model.ActionDefinitions.IndexOf(action.Definition) + "]";
            }
            return "dt:" + element.Xml.LocalName;
        }
    }
}

namespace ILOG.Rules.Dt.Model.Expression
{
    using ILOG.Rules.Dt.Model.Common;

    public abstract class IlrDTExpression
    {
    }

    /// <summary>
    /// An expression as text: a column expression or a cell's instance of it.
    /// </summary>
    public abstract class IlrDTExpressionText : IlrDTExpression
    {
        public abstract string GetExpressionText();

        internal abstract DTTemplate Template { get; }

        internal abstract bool IsCondition { get; }
    }

    public abstract class IlrDTExpressionInstance : IlrDTExpressionText
    {
        public abstract bool IsOtherwisePredicate { get; }

        public abstract IList<IlrDTExpressionParameter> GetParameters();
    }

    public class IlrDTExpressionParameter
    {
        private readonly string _text;

        internal IlrDTExpressionParameter(string text)
        {
            _text = text;
        }

        public string GetText()
        {
            return _text;
        }
    }

    public class IlrDTExpressionPlaceHolder
    {
        internal IlrDTExpressionPlaceHolder(string label)
        {
            Label = label;
        }

        /// <summary>
        /// The text between the angle brackets: "a number".
        /// </summary>
        public string Label { get; private set; }
    }

    /// <summary>
    /// Parses the texts of a decision table (preconditions, column expressions, cells) in its
    /// language, and gives the inputs and configurations of its rule editors.
    /// </summary>
    public class IlrDTExpressionManager
    {
        private readonly DTDocument _document;

        internal IlrDTExpressionManager(DTDocument document)
        {
            _document = document;
        }

        private static BalTextKind KindOf(string rule)
        {
            switch (rule)
            {
                case "condition":
                    return BalTextKind.Condition;
                case "precondition":
                    return BalTextKind.Precondition;
                case "simple-action":
                case "action":
                    return BalTextKind.Action;
                default:
                    return BalTextKind.Rule;
            }
        }

        internal BalVocabulary Vocabulary(IlrBRLParserConfigurationDef configuration)
        {
            configuration = configuration ?? CreateExpressionParserConfiguration();
            return new BalVocabulary(_document.Definition, configuration.VariableProvider, null, configuration.AutomaticVariables);
        }

        /// <summary>
        /// Reads a text as the given rule of the grammar: "condition", "precondition",
        /// "simple-action" or "rule".
        /// </summary>
        public IlrSyntaxTree Parse(string text, string rule, IlrBRLParserConfigurationDef configuration)
        {
            List<IlrBRLMarker> markers = new List<IlrBRLMarker>();
            List<BalElement> elements = BalChecker.Check(text, Vocabulary(configuration), KindOf(rule), true, markers);
            return new IlrSyntaxTree(elements, markers);
        }

        public IlrBRLMutableParserConfiguration CreateExpressionParserConfiguration()
        {
            IlrBRLDefaultParserConfiguration configuration = new IlrBRLDefaultParserConfiguration();
            configuration.SetVariableProvider(new RuleSetParameterVariableProvider(_document.Environment.RuleModel));
            configuration.SetReportingErrors(true);
            return configuration;
        }

        private IlrBRLParserInput Input(string text, BalTextKind kind)
        {
            IlrBRLDefaultParserInput input = new IlrBRLDefaultParserInput(text, _document.Culture, _document.Definition);
            input.TextKind = kind;
            return input;
        }

        public IlrBRLParserInput InitActionParserInput(string text)
        {
            return Input(text, BalTextKind.Action);
        }

        public IlrBRLParserInput InitConditionParserInput(string text)
        {
            return Input(text, BalTextKind.Condition);
        }

        public IlrBRLParserInput InitPreconditionParserInput(string text)
        {
            return Input(text, BalTextKind.Precondition);
        }

        /// <summary>
        /// The configuration to edit an expression: a condition or an action, as the expression is.
        /// </summary>
        public IlrBRLMutableParserConfiguration InitExpressionParserConfiguration(IlrDTExpression expression)
        {
            IlrBRLMutableParserConfiguration configuration = CreateExpressionParserConfiguration();
            IlrDTExpressionText text = expression as IlrDTExpressionText;
            configuration.TextKind = text != null && !text.IsCondition ? BalTextKind.Action : BalTextKind.Condition;
            return configuration;
        }

        public IlrBRLMutableParserConfiguration InitPreconditionParserConfiguration()
        {
            IlrBRLMutableParserConfiguration configuration = CreateExpressionParserConfiguration();
            configuration.TextKind = BalTextKind.Precondition;
            return configuration;
        }

        /// <summary>
        /// Predictions of values and vocabulary, in whole sentences.
        /// </summary>
        public IlrBRLMutablePredictionConfiguration InitExpressionPredictionConfiguration(int offset)
        {
            return new IlrBRLDefaultPredictionConfiguration(offset, null, false, true, true, false);
        }

        /// <summary>
        /// Predictions for a column expression, placeholders included.
        /// </summary>
        public IlrBRLMutablePredictionConfiguration InitDefinitionPredictionConfiguration(int offset)
        {
            return new IlrBRLDefaultPredictionConfiguration(offset, null, true, true, false, true);
        }
    }

    public static class IlrDTPredicateHelper
    {
        /// <summary>
        /// The phrase of a fact type ("the tipo of reconocimiento").
        /// </summary>
        public static string GetPredicateShortText(DTDocument document, ILOG.Rules.Vocabulary.Model.IlrVocabulary vocabulary, ILOG.Rules.Vocabulary.Model.IlrFactType factType)
        {
            return factType == null ? null : factType.GetText();
        }
    }
}

namespace ILOG.Rules.Dt.Model.DataTable
{
    using ILOG.Rules.Dt.Model.Common;

    /// <summary>
    /// A cell of the grid: row, column, spans, its element and expression.
    /// </summary>
    public class IlrDTCellData
    {
        private readonly int _row;
        private readonly int _column;
        private readonly DTElement _element;

        internal IlrDTCellData(int row, int column, DTElement element)
        {
            _row = row;
            _column = column;
            _element = element;
        }

        public int GetRow()
        {
            return _row;
        }

        public int GetCol()
        {
            return _column;
        }

        public int GetRowSpan()
        {
            return 1;
        }

        public int GetColSpan()
        {
            return 1;
        }

        /// <summary>
        /// The condition or action of the cell, or null when the row has none for the column.
        /// </summary>
        public object GetDTElement()
        {
            return _element;
        }

        public IlrDTExpressionInstance GetExpressionInstance()
        {
            DTExpressionInstanceHolder holder = _element as DTExpressionInstanceHolder;
            return holder == null ? null : holder.Expression;
        }
    }

    /// <summary>
    /// The grid of a table: rows by columns (conditions, then actions).
    /// </summary>
    public class IlrDTCellDataTable
    {
        private readonly DTModel _model;
        private List<DTDefinition> _definitions;
        private List<IlrDTCellData[]> _rows;

        public IlrDTCellDataTable(DTModel model)
        {
            _model = model;
        }

        public void ParseModel()
        {
            _definitions = _model.ConditionDefinitions.Concat(_model.ActionDefinitions).ToList();
            _rows = new List<IlrDTCellData[]>();
            IList<DTActionSet> rows = _model.ActionSets;
            for (int r = 0; r < rows.Count; r++)
            {
                IlrDTCellData[] cells = new IlrDTCellData[_definitions.Count];
                for (int c = 0; c < _definitions.Count; c++)
                {
                    cells[c] = new IlrDTCellData(r, c, rows[r].Cell(_definitions[c]));
                }
                _rows.Add(cells);
            }
        }

        internal int RowCount
        {
            get { return _rows.Count; }
        }

        internal IList<DTDefinition> Definitions
        {
            get { return _definitions; }
        }

        /// <summary>
        /// The cell, or null outside the grid.
        /// </summary>
        public IlrDTCellData GetCell(int row, int column)
        {
            if (row < 0 || row >= _rows.Count || column < 0 || column >= _definitions.Count)
            {
                return null;
            }
            return _rows[row][column];
        }

        public int GetDefinitionPlaceHolderCount(int column)
        {
            return DTTemplate.Of(_definitions[column]).PlaceHolders.Count;
        }

        /// <summary>
        /// The number of grid columns the definition takes: one per placeholder, at least one.
        /// </summary>
        public int GetColumnBaseWidth(int column)
        {
            return Math.Max(1, GetDefinitionPlaceHolderCount(column));
        }
    }
}

namespace ILOG.Rules.Dt.Model.Html
{
    using ILOG.Rules.Dt.Model.Common;
    using ILOG.Rules.Dt.Model.DataTable;

    /// <summary>
    /// A tag with attributes, as given to the printer hooks.
    /// </summary>
    public class IlrDTHTMLTag
    {
        public IlrDTHTMLTag(string name)
        {
            Name = name;
            Attributes = new Dictionary<string, string>();
        }

        public string Name { get; private set; }

        public IDictionary<string, string> Attributes { get; private set; }

        internal void PrintStart(TextWriter writer)
        {
            writer.Write("<" + Name);
            foreach (KeyValuePair<string, string> attribute in Attributes)
            {
                writer.Write(" " + attribute.Key + "=\"" + HttpUtility.HtmlAttributeEncode(attribute.Value) + "\"");
            }
            writer.Write(">");
        }
    }

    /// <summary>
    /// Prints a decision table as an HTML table: a header row with the column titles (and a row
    /// of parameter titles when a column has several placeholders), then one row per table row.
    /// Every piece goes through an overridable hook; colIndex and rowIndex tell the hooks where
    /// the printer is.
    /// </summary>
    public class IlrDTHTMLPrinterBase
    {
        private readonly DTModel _model;
        protected IlrDTCellDataTable cellDataTable;
        protected int colIndex;
        protected int rowIndex;

        public IlrDTHTMLPrinterBase(DTModel model)
        {
            _model = model;
            cellDataTable = new IlrDTCellDataTable(model);
            cellDataTable.ParseModel();
        }

        public void Print(TextWriter writer)
        {
            Print(0, cellDataTable.RowCount - 1, writer);
        }

        /// <summary>
        /// Prints the rows first to last (both included).
        /// </summary>
        public void Print(int first, int last, TextWriter writer)
        {
            IList<DTDefinition> definitions = cellDataTable.Definitions;
            bool hasSubColumns = Enumerable.Range(0, definitions.Count).Any(c => cellDataTable.GetDefinitionPlaceHolderCount(c) > 1);
            PrintStartTable(new IlrDTHTMLTag("table"), writer);
            PrintHeaderFirstStartRow(writer);
            PrintHeaderEmptyTopLeftTableCell(new IlrDTHTMLTag("th"), hasSubColumns, writer);
            for (int c = 0; c < definitions.Count; c++)
            {
                colIndex = c;
                PrintHeaderFirstLineTableCell(c, definitions[c], hasSubColumns, writer);
            }
            writer.Write("</tr>");
            if (hasSubColumns)
            {
                PrintHeaderSecondStartRow(writer);
                for (int c = 0; c < definitions.Count; c++)
                {
                    colIndex = c;
                    int count = cellDataTable.GetDefinitionPlaceHolderCount(c);
                    if (count > 1)
                    {
                        IList<IlrDTExpressionPlaceHolder> placeHolders = definitions[c].ExpressionDefinition.PlaceHolders;
                        for (int p = 0; p < count; p++)
                        {
                            PrintHeaderParameterTableCell(placeHolders[p], c, p, writer);
                        }
                    }
                }
                writer.Write("</tr>");
            }
            for (int r = Math.Max(0, first); r <= last && r < cellDataTable.RowCount; r++)
            {
                rowIndex = r;
                PrintRowStart(writer);
                PrintRowHeaderTableCell(r, writer);
                for (int c = 0; c < definitions.Count; c++)
                {
                    colIndex = c;
                    PrintCell(cellDataTable.GetCell(r, c), cellDataTable.GetDefinitionPlaceHolderCount(c), hasSubColumns, writer);
                }
                writer.Write("</tr>");
            }
            writer.Write("</table>");
        }

        private void PrintCell(IlrDTCellData cell, int placeHolders, bool hasSubColumns, TextWriter writer)
        {
            if (cell.GetDTElement() == null)
            {
                PrintEmptyColTableCell(cell, writer);
                return;
            }
            IlrDTExpressionInstance instance = cell.GetExpressionInstance();
            if (instance == null)
            {
                PrintNullExpressionInstanceTableCell(cell, writer);
                return;
            }
            if (instance.IsOtherwisePredicate || placeHolders == 0)
            {
                PrintExpressionInstanceTableCell(instance, cell, writer);
                return;
            }
            IList<IlrDTExpressionParameter> parameters = instance.GetParameters();
            if (placeHolders == 1)
            {
                if (string.IsNullOrEmpty(parameters[0].GetText()))
                {
                    PrintNullParameterTableCell(0, 1, cell, writer);
                }
                else
                {
                    PrintOneParameterTableCell(parameters[0], cell, writer);
                }
            }
            else if (hasSubColumns)
            {
                for (int p = 0; p < placeHolders; p++)
                {
                    if (string.IsNullOrEmpty(parameters[p].GetText()))
                    {
                        PrintNullParameterTableCell(p, placeHolders, cell, writer);
                    }
                    else
                    {
                        PrintParameterTableCell(p, cell, parameters[p], writer);
                    }
                }
            }
            else
            {
                PrintParametersTableCell(parameters, cell, writer);
            }
        }

        private static void Cell(TextWriter writer, string text)
        {
            writer.Write("<td>" + HttpUtility.HtmlEncode(text) + "</td>");
        }

        protected virtual void PrintStartTable(IlrDTHTMLTag table, TextWriter writer)
        {
            table.PrintStart(writer);
        }

        protected virtual void PrintHeaderFirstStartRow(TextWriter writer)
        {
            writer.Write("<tr>");
        }

        protected virtual void PrintHeaderSecondStartRow(TextWriter writer)
        {
            writer.Write("<tr>");
        }

        protected virtual void PrintHeaderEmptyTopLeftTableCell(IlrDTHTMLTag tcell, bool hasSubColumns, TextWriter writer)
        {
            if (hasSubColumns)
            {
                tcell.Attributes["rowspan"] = "2";
            }
            tcell.PrintStart(writer);
            writer.Write("</" + tcell.Name + ">");
        }

        protected virtual void PrintHeaderFirstLineTableCell(int definitionIndex, DTDefinition definition, bool hasSubColumns, TextWriter writer)
        {
            writer.Write("<th>" + HttpUtility.HtmlEncode(ILOG.Rules.Dt.Model.Services.DTResourceUtilities.GetHeaderText(definition, null)) + "</th>");
        }

        protected virtual void PrintHeaderParameterTableCell(IlrDTExpressionPlaceHolder placeHolder, int definitionIndex, int parameterIndex, TextWriter writer)
        {
            writer.Write("<th>" + HttpUtility.HtmlEncode(placeHolder.Label) + "</th>");
        }

        protected virtual void PrintRowStart(TextWriter writer)
        {
            writer.Write("<tr>");
        }

        protected virtual void PrintRowHeaderTableCell(int rowIndex, TextWriter writer)
        {
            writer.Write("<th>" + (rowIndex + 1) + "</th>");
        }

        protected virtual void PrintEmptyColTableCell(IlrDTCellData cell, TextWriter writer)
        {
            Cell(writer, string.Empty);
        }

        protected virtual void PrintNullExpressionInstanceTableCell(IlrDTCellData cell, TextWriter writer)
        {
            Cell(writer, string.Empty);
        }

        protected virtual void PrintNullParameterTableCell(int parameterIndex, int nbParams, IlrDTCellData cell, TextWriter writer)
        {
            Cell(writer, string.Empty);
        }

        protected virtual void PrintOneParameterTableCell(IlrDTExpressionParameter parameter, IlrDTCellData cell, TextWriter writer)
        {
            Cell(writer, parameter.GetText());
        }

        protected virtual void PrintParameterTableCell(int parameterIndex, IlrDTCellData cell, IlrDTExpressionParameter parameter, TextWriter writer)
        {
            Cell(writer, parameter.GetText());
        }

        protected virtual void PrintExpressionInstanceTableCell(IlrDTExpressionInstance expressionInstance, IlrDTCellData cell, TextWriter writer)
        {
            Cell(writer, expressionInstance.IsOtherwisePredicate ? "otherwise" : expressionInstance.GetExpressionText());
        }

        protected virtual void PrintParametersTableCell(IList<IlrDTExpressionParameter> parameters, IlrDTCellData cell, TextWriter writer)
        {
            Cell(writer, string.Join(", ", parameters.Select(p => p.GetText())));
        }
    }
}

namespace ILOG.Rules.Dt.Model.Services
{
    using ILOG.Rules.Dt.Model.Common;

    public static class DTResourceUtilities
    {
        /// <summary>
        /// The title of the column in the culture (its HEADER resource), else its Title, else null.
        /// </summary>
        public static string GetHeaderText(DTDefinition definition, CultureInfo culture)
        {
            if (culture != null)
            {
                string localized = definition.Document.ResourceManager.GetResource(definition, culture, "HEADER", 0) as string;
                if (!string.IsNullOrEmpty(localized))
                {
                    return localized;
                }
            }
            string title = definition.Xml.GetAttribute("Title");
            return title.Length > 0 ? title : null;
        }

        /// <summary>
        /// The title of a parameter column: the text of its placeholder.
        /// </summary>
        public static string GetSubHeaderText(DTDefinition definition, CultureInfo culture, int parameterIndex)
        {
            IList<IlrDTExpressionPlaceHolder> placeHolders = definition.ExpressionDefinition.PlaceHolders;
            return parameterIndex < placeHolders.Count ? placeHolders[parameterIndex].Label : string.Empty;
        }
    }
}
