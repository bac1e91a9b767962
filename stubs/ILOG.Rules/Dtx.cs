// Stand-in for the ILOG decision table model (ILOG.Rules.Dtx, ILOG.Rules.Dt.*): a decision
// table is kept as its XML element, in a small form, and the model objects read and change
// that XML directly:
//
//   <DT xmlns="http://schemas.ilog.com/Rules/7.0/DecisionTable" xmlns:p="http://schemas.ilog.com/Rules/1.1/Properties">
//     <p:Uuid>...</p:Uuid><p:Name>...</p:Name><p:Locale>es_ES</p:Locale>
//     <Body>
//       <Preconditions>the modalidad of reconocimiento is more than 0</Preconditions>
//       <Structure>
//         <ConditionDefinition Id="C1" Title="Tipo" Width="120" TextAlign="Near" ParameterFormats="">
//           <ExpressionDefinition>the tipo of reconocimiento is &lt;a number&gt;</ExpressionDefinition>
//         </ConditionDefinition>
//         <ActionDefinition Id="A1" Title="Inicio"><ExpressionDefinition>set the inicio of salida to &lt;a date&gt;</ExpressionDefinition></ActionDefinition>
//       </Structure>
//       <Contents>
//         <Row><Condition Def="C1"><Param>1</Param></Condition><Action Def="A1" Enabled="true"><Param>2012-01-01</Param></Action></Row>
//         <Row><Condition Def="C1" Otherwise="true"/></Row>
//       </Contents>
//     </Body>
//     <Resources><Resource Path="dt:Body" Key="HTML_OVERFLOW_X" Locale="">800px</Resource></Resources>
//   </DT>
//
// A row holds at most one cell per column (Def names the column); a column's expression has
// placeholders ("<a number>") that the cells fill with their parameters.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using ILOG.Rules.Brl;
using ILOG.Rules.Brl.Brldf;
using ILOG.Rules.Brl.Parsing;
using ILOG.Rules.Brl.Syntaxtree;
using ILOG.Rules.BusinessModel;
using ILOG.Rules.Dt.Model.Common;
using ILOG.Rules.Dt.Model.Expression;
using ILOG.Rules.Model;
using ILOG.Rules.Parser;
using ILOG.Rules.Parser.Caching;

namespace ILOG.Rules.Dtx
{
    /// <summary>
    /// What a decision table is edited with: its models and its parser.
    /// </summary>
    public class DTEnvironment
    {
        private readonly ILoaderEnvironment _loader;
        private readonly BomModel _bom;
        private readonly RuleModel _ruleModel;
        private RuleParser _parser;

        public DTEnvironment(ILoaderEnvironment loaderEnvironment)
        {
            _loader = loaderEnvironment;
            _bom = loaderEnvironment.BusinessObjectModel;
            _ruleModel = loaderEnvironment.RuleModel;
        }

        public DTEnvironment(BomModel bom, RuleModel ruleModel)
        {
            _bom = bom;
            _ruleModel = ruleModel;
        }

        public BomModel BusinessObjectModel
        {
            get { return _bom; }
        }

        public RuleModel RuleModel
        {
            get { return _ruleModel; }
        }

        internal CultureInfo DefaultCulture
        {
            get { return _loader != null ? _loader.CurrentCulture : CultureInfo.InvariantCulture; }
        }

        /// <summary>
        /// The parser of the loader environment, else one built on the models.
        /// </summary>
        public RuleParser GetRuleParser(CultureInfo culture)
        {
            if (_loader != null)
            {
                return _loader.GetRuleParser(culture, "ILOG/Rules/Brl/Bal60/bal");
            }
            if (_parser == null)
            {
                _parser = RuleParser.Create(_bom, _ruleModel, culture);
            }
            return _parser;
        }
    }

    /// <summary>
    /// Keeps the state of the document before each command while enabled, so the document's own
    /// changes can be undone.
    /// </summary>
    public class DTActionManager
    {
        private readonly DTDocument _document;
        private readonly Stack<string> _undo = new Stack<string>();

        internal DTActionManager(DTDocument document)
        {
            _document = document;
            Enabled = true;
        }

        public bool Enabled { get; set; }

        public bool CanUndo
        {
            get { return _undo.Count > 0; }
        }

        internal void Record()
        {
            if (Enabled)
            {
                _undo.Push(_document.DocumentElement.OuterXml);
            }
        }

        public void Undo()
        {
            if (_undo.Count > 0)
            {
                _document.LoadXml(_undo.Pop());
            }
        }
    }

    /// <summary>
    /// The text resources of the elements (sizes, localized headers), kept in the Resources part
    /// of the document by element path, key and culture.
    /// </summary>
    public class DTResourceManager
    {
        private readonly DTDocument _document;

        internal DTResourceManager(DTDocument document)
        {
            _document = document;
        }

        private XmlElement Find(DTElement element, CultureInfo culture, string key, bool create)
        {
            string path = ILOG.Rules.Dt.Model.Common.IO.DTXMLHelper.GetElementPath(element);
            string locale = culture == null ? string.Empty : culture.Name;
            XmlElement resources = _document.Child(_document.DocumentElement, "Resources", create);
            if (resources == null)
            {
                return null;
            }
            foreach (XmlElement resource in resources.ChildNodes.OfType<XmlElement>())
            {
                if (resource.GetAttribute("Path") == path && resource.GetAttribute("Key") == key && resource.GetAttribute("Locale") == locale)
                {
                    return resource;
                }
            }
            if (!create)
            {
                return null;
            }
            XmlElement created = _document.CreateElement("Resource");
            created.SetAttribute("Path", path);
            created.SetAttribute("Key", key);
            created.SetAttribute("Locale", locale);
            resources.AppendChild(created);
            return created;
        }

        /// <summary>
        /// The value, or null; index selects one of the values of a list ("a|b|c").
        /// </summary>
        public object GetResource(DTElement element, CultureInfo culture, string key, int index)
        {
            XmlElement resource = Find(element, culture, key, false);
            if (resource == null)
            {
                return null;
            }
            string[] values = resource.InnerText.Split('|');
            return index < values.Length ? values[index] : null;
        }

        public void SetResource(DTElement element, CultureInfo culture, string key, object value)
        {
            if (value == null)
            {
                XmlElement existing = Find(element, culture, key, false);
                if (existing != null)
                {
                    existing.ParentNode.RemoveChild(existing);
                }
                return;
            }
            Find(element, culture, key, true).InnerText = Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    public enum DTErrorCause
    {
        IncorrectName,
        MissingElement,
        InvalidValue,
        SyntaxError,
        Overlap
    }

    public enum DTErrorSeverity
    {
        Information = 0,
        Warning = 1,
        Error = 2
    }

    /// <summary>
    /// A problem of a decision table: where (line, column, origin path) and why.
    /// </summary>
    public class DTError
    {
        internal DTError(DTErrorCause cause, DTErrorSeverity severity, int line, int column, string origin, string message)
        {
            Cause = cause;
            Severity = severity;
            DTLine = line;
            DTColumn = column;
            Origin = origin;
            MessageText = message;
        }

        public DTErrorCause Cause { get; private set; }

        public DTErrorSeverity Severity { get; private set; }

        public int DTLine { get; private set; }

        public int DTColumn { get; private set; }

        public string Origin { get; private set; }

        public string MessageText { get; private set; }
    }

    /// <summary>
    /// A decision table document.
    /// </summary>
    public class DTDocument : DTModel
    {
        private readonly DTEnvironment _environment;
        private readonly IlrDTExpressionManager _expressionManager;
        private readonly DTResourceManager _resourceManager;
        private readonly DTActionManager _actionManager;

        public DTDocument(DTEnvironment environment)
        {
            _environment = environment;
            _expressionManager = new IlrDTExpressionManager(this);
            _resourceManager = new DTResourceManager(this);
            _actionManager = new DTActionManager(this);
        }

        /// <summary>
        /// A document with an empty table: a new Uuid, the environment's locale, no column.
        /// </summary>
        public static DTDocument CreateEmptyDocument(DTEnvironment environment)
        {
            DTDocument document = new DTDocument(environment);
            CultureInfo culture = environment.DefaultCulture;
            document.LoadXml("<DT xmlns='" + RuleArtifactType.DecisionTable.Namespace + "' xmlns:p='" + RuleArtifactType.PropertiesNamespace + "'>"
                + "<p:Uuid>" + Guid.NewGuid() + "</p:Uuid>"
                + (culture.Name.Length > 0 ? "<p:Locale>" + culture.Name.Replace("-", "_") + "</p:Locale>" : string.Empty)
                + "<Body><Structure/><Contents/></Body></DT>");
            return document;
        }

        public DTEnvironment Environment
        {
            get { return _environment; }
        }

        public IlrDTExpressionManager ExpressionManager
        {
            get { return _expressionManager; }
        }

        public DTResourceManager ResourceManager
        {
            get { return _resourceManager; }
        }

        public DTActionManager ActionManager
        {
            get { return _actionManager; }
        }

        /// <summary>
        /// The culture of the table's Locale property, else the environment's.
        /// </summary>
        public CultureInfo Culture
        {
            get
            {
                CultureInfo culture = DocumentElement == null ? null : ILOG.Rules.Xml.XmlRuleUtilities.GetRuleArtifactLocale(DocumentElement);
                return culture ?? _environment.DefaultCulture;
            }
        }

        public void Load(Stream stream)
        {
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, CloseInput = false }))
            {
                reader.MoveToContent();
                xml.AppendChild(xml.ReadNode(reader));
            }
            SetXml(xml);
        }

        public void LoadXml(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(xml);
            SetXml(ILOG.Rules.Xml.XmlRuleUtilities2.ConvertToLatestNamespaceURI(document));
        }

        public void Save(Stream stream)
        {
            using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false), CloseOutput = false }))
            {
                Xml.Save(writer);
            }
        }

        public string GetPreconditionsText()
        {
            XmlElement preconditions = Child(BodyXml, "Preconditions", false);
            return preconditions == null ? null : preconditions.InnerText;
        }

        public void SetPreconditionsText(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                XmlElement preconditions = Child(BodyXml, "Preconditions", false);
                if (preconditions != null)
                {
                    BodyXml.RemoveChild(preconditions);
                }
                return;
            }
            XmlElement element = Child(BodyXml, "Preconditions", false);
            if (element == null)
            {
                element = CreateElement("Preconditions");
                BodyXml.PrependChild(element);
            }
            element.InnerText = text;
        }

        public ILOG.Rules.Vocabulary.Model.IlrVocabulary GetVocabulary()
        {
            return new ILOG.Rules.Vocabulary.Model.IlrVocabulary(_environment.BusinessObjectModel);
        }

        internal IlrBRLDefinition Definition
        {
            get { return _environment.GetRuleParser(Culture).BrlParser.GetDefinition(); }
        }

        /// <summary>
        /// Checks the preconditions, the column expressions and the cells: unknown words, missing
        /// expressions and cells, values of the wrong kind, rows with the same conditions.
        /// </summary>
        public List<DTError> ValidateDocument()
        {
            List<DTError> errors = new List<DTError>();
            string preconditions = GetPreconditionsText();
            if (!string.IsNullOrEmpty(preconditions))
            {
                IlrSyntaxTree tree = _expressionManager.Parse(preconditions, "precondition", _expressionManager.CreateExpressionParserConfiguration());
                foreach (IlrBRLMarker marker in tree.Markers)
                {
                    errors.Add(new DTError(DTErrorCause.SyntaxError, DTErrorSeverity.Error, -1, -1, "dt:Preconditions", "DT-100: " + marker.GetMessage()));
                }
            }
            List<DTDefinition> definitions = ConditionDefinitions.Concat(ActionDefinitions).ToList();
            for (int c = 0; c < definitions.Count; c++)
            {
                DTDefinition definition = definitions[c];
                string origin = ILOG.Rules.Dt.Model.Common.IO.DTXMLHelper.GetElementPath(definition);
                if (!definition.ExpressionDefinition.IsSpecified)
                {
                    errors.Add(new DTError(DTErrorCause.MissingElement, DTErrorSeverity.Warning, -1, c, origin,
                        string.Format("DT-101: La columna {0} no tiene expresión", DTUtilities.GetDefaultColumnName(c))));
                    continue;
                }
                foreach (IlrBRLMarker marker in definition.ExpressionDefinition.Check().Markers)
                {
                    errors.Add(new DTError(marker.GetKind() == 1 ? DTErrorCause.IncorrectName : DTErrorCause.SyntaxError, DTErrorSeverity.Error, -1, c, origin,
                        "DT-102: " + marker.GetMessage()));
                }
            }
            IList<DTActionSet> rows = ActionSets;
            Dictionary<string, int> seen = new Dictionary<string, int>();
            for (int r = 0; r < rows.Count; r++)
            {
                StringBuilder key = new StringBuilder();
                for (int c = 0; c < definitions.Count; c++)
                {
                    DTDefinition definition = definitions[c];
                    DTElement cell = rows[r].Cell(definition);
                    DTExpressionInstanceHolder holder = cell as DTExpressionInstanceHolder;
                    if (c < ConditionDefinitions.Count)
                    {
                        key.Append(holder == null ? "\u0001" : holder.Expression.Text).Append('\u0002');
                    }
                    if (holder == null)
                    {
                        if (c < ConditionDefinitions.Count && definition.ExpressionDefinition.IsSpecified)
                        {
                            errors.Add(new DTError(DTErrorCause.MissingElement, DTErrorSeverity.Warning, r, c,
                                ILOG.Rules.Dt.Model.Common.IO.DTXMLHelper.GetElementPath(rows[r]) + "/dt:Condition[" + c + "]",
                                string.Format("DT-103: Falta la condición de la fila {0}, columna {1}", r + 1, DTUtilities.GetDefaultColumnName(c))));
                        }
                        continue;
                    }
                    DTExpressionInstance instance = holder.Expression;
                    if (instance.IsOtherwisePredicate)
                    {
                        continue;
                    }
                    string path = ILOG.Rules.Dt.Model.Common.IO.DTXMLHelper.GetElementPath(cell);
                    for (int p = 0; p < instance.PlaceHolders.Count; p++)
                    {
                        string value = instance.GetParameterText(p);
                        string problem = ((DTPlaceHolder)instance.PlaceHolders[p]).Problem(value, Culture);
                        if (problem != null)
                        {
                            errors.Add(new DTError(DTErrorCause.InvalidValue, string.IsNullOrEmpty(value) ? DTErrorSeverity.Warning : DTErrorSeverity.Error, r, c,
                                path + "/dt:Param[" + p + "]", "DT-104: " + problem));
                        }
                    }
                }
                int other;
                if (ConditionDefinitions.Count > 0 && seen.TryGetValue(key.ToString(), out other))
                {
                    errors.Add(new DTError(DTErrorCause.Overlap, DTErrorSeverity.Warning, r, -1, ILOG.Rules.Dt.Model.Common.IO.DTXMLHelper.GetElementPath(rows[r]),
                        string.Format("DT-105: Las filas {0} y {1} tienen las mismas condiciones", other + 1, r + 1)));
                }
                else
                {
                    seen[key.ToString()] = r;
                }
            }
            return errors;
        }
    }

    /// <summary>
    /// An element of a decision table over its XML element.
    /// </summary>
    public class DTElement
    {
        internal DTElement(DTModel model, XmlElement xml)
        {
            Model = model;
            Xml = xml;
        }

        internal DTModel Model { get; private set; }

        internal XmlElement Xml { get; private set; }
    }

    /// <summary>
    /// An element that has an expression instance: a condition or an action cell.
    /// </summary>
    public interface DTExpressionInstanceHolder
    {
        DTExpressionInstance Expression { get; }
    }

    /// <summary>
    /// The conditions of one column that share the conditions of the columns before them.
    /// </summary>
    public class DTPartition
    {
        internal DTPartition(IList<DTCondition> conditions)
        {
            Conditions = conditions;
        }

        public IList<DTCondition> Conditions { get; private set; }
    }

    public class DTCondition : DTElement, DTExpressionInstanceHolder
    {
        internal DTCondition(DTModel model, XmlElement xml)
            : base(model, xml)
        {
        }

        public DTDefinition Definition
        {
            get { return Model.DefinitionById(Xml.GetAttribute("Def")); }
        }

        public DTExpressionInstance Expression
        {
            get { return new DTExpressionInstance(this, Definition, true); }
        }

        internal DTActionSet Row
        {
            get { return (DTActionSet)Model.Wrap((XmlElement)Xml.ParentNode); }
        }

        /// <summary>
        /// The partition of the condition: the conditions of its column in the rows whose earlier
        /// conditions read the same.
        /// </summary>
        public DTPartition From
        {
            get
            {
                List<DTDefinition> before = Model.ConditionDefinitions.TakeWhile(d => d.Xml != Definition.Xml).ToList();
                string key = Row.ConditionKey(before);
                List<DTCondition> siblings = new List<DTCondition>();
                foreach (DTActionSet row in Model.ActionSets)
                {
                    DTCondition condition = row.Cell(Definition) as DTCondition;
                    if (condition != null && row.ConditionKey(before) == key)
                    {
                        siblings.Add(condition);
                    }
                }
                return new DTPartition(siblings);
            }
        }
    }

    public class DTAction : DTElement, DTExpressionInstanceHolder
    {
        internal DTAction(DTModel model, XmlElement xml)
            : base(model, xml)
        {
        }

        public DTDefinition Definition
        {
            get { return Model.DefinitionById(Xml.GetAttribute("Def")); }
        }

        public DTExpressionInstance Expression
        {
            get { return new DTExpressionInstance(this, Definition, false); }
        }

        public bool Enabled
        {
            get { return Xml.GetAttribute("Enabled") != "false"; }
            set
            {
                if (value)
                {
                    Xml.RemoveAttribute("Enabled");
                }
                else
                {
                    Xml.SetAttribute("Enabled", "false");
                }
            }
        }
    }

    /// <summary>
    /// The expression of a column: its text with placeholders.
    /// </summary>
    public class DTExpressionDefinition
    {
        private readonly DTDefinition _definition;

        internal DTExpressionDefinition(DTDefinition definition)
        {
            _definition = definition;
        }

        internal DTDefinition Definition
        {
            get { return _definition; }
        }

        public ExpressionDefinition BrlExpressionDefinition
        {
            get { return new ExpressionDefinition(_definition); }
        }

        internal string Text
        {
            get { return _definition.ExpressionXml == null ? string.Empty : _definition.ExpressionXml.InnerText; }
        }

        public bool IsSpecified
        {
            get { return Text.Trim().Length > 0; }
        }

        /// <summary>
        /// True when the expression reads without error.
        /// </summary>
        public bool IsValid
        {
            get { return IsSpecified && !Check().HasErrorRecovery(); }
        }

        internal IlrSyntaxTree Check()
        {
            IlrDTExpressionManager manager = _definition.Document.ExpressionManager;
            return manager.Parse(Text, _definition.IsCondition ? "condition" : "simple-action", manager.CreateExpressionParserConfiguration());
        }

        public IList<IlrDTExpressionPlaceHolder> PlaceHolders
        {
            get { return DTTemplate.Of(_definition).PlaceHolders.Cast<IlrDTExpressionPlaceHolder>().ToList(); }
        }
    }

    /// <summary>
    /// A placeholder of a column expression: its text and the member of the business object
    /// model it gives a value to.
    /// </summary>
    internal class DTPlaceHolder : IlrDTExpressionPlaceHolder
    {
        internal DTPlaceHolder(string label, BomMember member, string format)
            : base(label)
        {
            Member = member;
            Format = format;
        }

        internal BomMember Member { get; private set; }

        internal string Format { get; private set; }

        internal bool IsNumber
        {
            get { return Label.Contains("number") || (Member != null && Member.IsNumber); }
        }

        internal bool IsDate
        {
            get { return Label.Contains("date") || (Member != null && Member.IsDate); }
        }

        internal IList<string> StandardValues()
        {
            return Member == null ? null : Member.StandardValues();
        }

        /// <summary>
        /// Why the value does not fit the placeholder, or null.
        /// </summary>
        internal string Problem(string value, CultureInfo culture)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Format("Falta el valor de <{0}>", Label);
            }
            // A member with a domain takes the names of its values, whatever its type.
            IList<string> values = StandardValues();
            if (values != null)
            {
                return values.Contains(value.Trim('"')) ? null : string.Format("'{0}' no es un valor de <{1}>", value, Label);
            }
            decimal number;
            DateTime date;
            if (IsNumber && !decimal.TryParse(value, NumberStyles.Number, culture, out number) && !decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
            {
                return string.Format("'{0}' no es un número", value);
            }
            if (IsDate && !DateTime.TryParse(value, culture, DateTimeStyles.None, out date) && !DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                return string.Format("'{0}' no es una fecha", value);
            }
            return null;
        }
    }

    /// <summary>
    /// A column expression cut into its fixed parts and placeholders.
    /// </summary>
    internal class DTTemplate
    {
        private static readonly Regex _placeholder = new Regex("<([A-Za-z][A-Za-z ]*)>");

        internal List<string> Parts = new List<string>();
        internal List<DTPlaceHolder> PlaceHolders = new List<DTPlaceHolder>();

        internal static DTTemplate Of(DTDefinition definition)
        {
            DTTemplate template = new DTTemplate();
            string text = definition.ExpressionDefinition.Text;
            string[] formats = (definition.Xml.GetAttribute("ParameterFormats") ?? string.Empty).Split('|');
            List<BalElement> elements = null;
            int position = 0;
            foreach (Match match in _placeholder.Matches(text))
            {
                if (elements == null)
                {
                    elements = BalChecker.Check(text, definition.Document.ExpressionManager.Vocabulary(null), BalTextKind.Condition, false, new List<IlrBRLMarker>());
                }
                BalElement member = elements.LastOrDefault(e => e.Offset < match.Index && e.Phrase != null && e.Phrase.Member != null);
                int index = template.PlaceHolders.Count;
                template.Parts.Add(text.Substring(position, match.Index - position));
                template.PlaceHolders.Add(new DTPlaceHolder(match.Groups[1].Value, member == null ? null : member.Phrase.Member,
                    index < formats.Length && formats[index].Length > 0 ? formats[index] : null));
                position = match.Index + match.Length;
            }
            template.Parts.Add(text.Substring(position));
            return template;
        }

        internal string Instantiate(IList<string> parameters)
        {
            StringBuilder text = new StringBuilder(Parts[0]);
            for (int i = 0; i < PlaceHolders.Count; i++)
            {
                string value = i < parameters.Count ? parameters[i] : null;
                text.Append(string.IsNullOrEmpty(value) ? "<" + PlaceHolders[i].Label + ">" : value);
                text.Append(Parts[i + 1]);
            }
            return text.ToString();
        }

        /// <summary>
        /// The parameters of a text written on this template, or null when its fixed parts differ.
        /// </summary>
        internal List<string> Match(string text)
        {
            return Match(text, null);
        }

        internal List<string> Match(string text, CultureInfo culture)
        {
            StringBuilder pattern = new StringBuilder("^\\s*");
            for (int i = 0; i < Parts.Count; i++)
            {
                pattern.Append(Regex.Replace(Regex.Escape(Parts[i].Trim()), "(\\\\ )+", "\\s+"));
                if (i < PlaceHolders.Count)
                {
                    pattern.Append(Parts[i].Length > 0 && char.IsWhiteSpace(Parts[i][Parts[i].Length - 1]) ? "\\s+" : "\\s*");
                    pattern.Append("(.+?)");
                    pattern.Append(Parts[i + 1].Length > 0 && char.IsWhiteSpace(Parts[i + 1][0]) ? "\\s+" : "\\s*");
                }
            }
            pattern.Append("\\s*;?\\s*$");
            RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Singleline | (culture == null ? RegexOptions.CultureInvariant : RegexOptions.None);
            CultureInfo current = System.Threading.Thread.CurrentThread.CurrentCulture;
            Match match;
            try
            {
                if (culture != null)
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                }
                match = Regex.Match(text ?? string.Empty, pattern.ToString(), options);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = current;
            }
            if (!match.Success)
            {
                return null;
            }
            List<string> parameters = new List<string>();
            for (int i = 1; i < match.Groups.Count; i++)
            {
                parameters.Add(match.Groups[i].Value.Trim());
            }
            return parameters;
        }
    }

    /// <summary>
    /// The expression of a cell: the parameters it gives to the placeholders of its column.
    /// </summary>
    public class DTExpressionInstance : IlrDTExpressionInstance
    {
        private readonly DTElement _cell;
        private readonly DTDefinition _definition;
        private readonly bool _isCondition;

        internal DTExpressionInstance(DTElement cell, DTDefinition definition, bool isCondition)
        {
            _cell = cell;
            _definition = definition;
            _isCondition = isCondition;
        }

        public DTExpressionDefinition ExpressionDefinition
        {
            get { return _definition.ExpressionDefinition; }
        }

        public bool IsConditionExpression
        {
            get { return _isCondition; }
        }

        public override bool IsOtherwisePredicate
        {
            get { return _cell.Xml.GetAttribute("Otherwise") == "true"; }
        }

        /// <summary>
        /// True when the cell carries its own expression text instead of its column's.
        /// </summary>
        public bool OverridesExpression
        {
            get { return _cell.Xml.HasAttribute("Text"); }
        }

        public IList<IlrDTExpressionPlaceHolder> PlaceHolders
        {
            get { return ExpressionDefinition.PlaceHolders; }
        }

        private List<XmlElement> ParamElements
        {
            get { return _cell.Xml.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "Param").ToList(); }
        }

        public IList<IlrDTExpressionParameter> Parameters
        {
            get { return GetParameters(); }
        }

        public override IList<IlrDTExpressionParameter> GetParameters()
        {
            List<XmlElement> elements = ParamElements;
            List<IlrDTExpressionParameter> parameters = new List<IlrDTExpressionParameter>();
            for (int i = 0; i < DTTemplate.Of(_definition).PlaceHolders.Count; i++)
            {
                parameters.Add(new IlrDTExpressionParameter(i < elements.Count ? elements[i].InnerText : string.Empty));
            }
            return parameters;
        }

        public string GetParameterText(int index)
        {
            List<XmlElement> elements = ParamElements;
            return index < elements.Count ? elements[index].InnerText : string.Empty;
        }

        internal void SetParameterText(int index, string value)
        {
            List<XmlElement> elements = ParamElements;
            while (elements.Count <= index)
            {
                XmlElement param = _cell.Model.CreateElement("Param");
                _cell.Xml.AppendChild(param);
                elements.Add(param);
            }
            elements[index].InnerText = value ?? string.Empty;
            _cell.Xml.RemoveAttribute("Otherwise");
            _cell.Xml.RemoveAttribute("Text");
        }

        internal void SetOtherwise()
        {
            foreach (XmlElement param in ParamElements)
            {
                _cell.Xml.RemoveChild(param);
            }
            _cell.Xml.SetAttribute("Otherwise", "true");
        }

        /// <summary>
        /// Removes the parameters: the cell shows its column's placeholders again.
        /// </summary>
        public void Clear()
        {
            foreach (XmlElement param in ParamElements)
            {
                _cell.Xml.RemoveChild(param);
            }
            _cell.Xml.RemoveAttribute("Otherwise");
            _cell.Xml.RemoveAttribute("Text");
        }

        /// <summary>
        /// The cell's text: its own, "otherwise", or its column's expression with the parameters.
        /// </summary>
        internal string Text
        {
            get
            {
                if (OverridesExpression)
                {
                    return _cell.Xml.GetAttribute("Text");
                }
                if (IsOtherwisePredicate)
                {
                    return "otherwise";
                }
                return DTTemplate.Of(_definition).Instantiate(GetParameters().Select(p => p.GetText()).ToList());
            }
        }

        public override string GetExpressionText()
        {
            return Text;
        }

        internal override DTTemplate Template
        {
            get { return DTTemplate.Of(_definition); }
        }

        internal override bool IsCondition
        {
            get { return _isCondition; }
        }
    }

    /// <summary>
    /// The cell's part of the expression, with the text the placeholders get from the cell.
    /// </summary>
    public class DTExpressionParameterInfo
    {
        private readonly DTExpressionDefinition _definition;

        public DTExpressionParameterInfo(DTExpressionDefinition definition, DTExpressionInstance instance, int index)
        {
            _definition = definition;
            Instance = instance;
            Index = index;
        }

        public DTExpressionInstance Instance { get; private set; }

        public int Index { get; private set; }

        internal DTPlaceHolder PlaceHolder
        {
            get
            {
                List<DTPlaceHolder> placeHolders = DTTemplate.Of(_definition.Definition).PlaceHolders;
                return Index >= 0 && Index < placeHolders.Count ? placeHolders[Index] : null;
            }
        }

        internal CultureInfo Culture
        {
            get { return _definition.Definition.Document.Culture; }
        }

        /// <summary>
        /// The values offered for the placeholder (its member's values, or true/false), or null.
        /// </summary>
        public IEnumerable<string> StandardValues
        {
            get
            {
                DTPlaceHolder placeHolder = PlaceHolder;
                if (placeHolder == null)
                {
                    return null;
                }
                if (placeHolder.Label.Contains("boolean") || (placeHolder.Member != null && (placeHolder.Member.Type == "System.Boolean" || placeHolder.Member.Type == "bool")))
                {
                    return new[] { "true", "false" };
                }
                return placeHolder.StandardValues();
            }
        }
    }

    /// <summary>
    /// Converts the text of a parameter between the document's culture and the invariant form.
    /// </summary>
    public class DTExpressionParameterConverter
    {
        private readonly DTExpressionParameterInfo _info;

        public DTExpressionParameterConverter(DTExpressionParameterInfo info)
        {
            _info = info;
        }

        public string ConvertToInvariantString(string text)
        {
            DTPlaceHolder placeHolder = _info.PlaceHolder;
            if (placeHolder != null && !string.IsNullOrEmpty(text))
            {
                decimal number;
                DateTime date;
                if (placeHolder.IsNumber && decimal.TryParse(text, NumberStyles.Number, _info.Culture, out number))
                {
                    return number.ToString(CultureInfo.InvariantCulture);
                }
                if (placeHolder.IsDate && DateTime.TryParse(text, _info.Culture, DateTimeStyles.None, out date))
                {
                    return date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                }
            }
            return text;
        }
    }

    public static class DTUtilities
    {
        /// <summary>
        /// Gives the empty document the given numbers of condition columns, action columns and rows.
        /// </summary>
        public static void FillEmptyDTDocument(DTDocument document, int conditions, int actions, int rows)
        {
            for (int i = 0; i < conditions; i++)
            {
                document.InsertDefinition(true, document.ConditionDefinitions.Count);
            }
            for (int i = 0; i < actions; i++)
            {
                document.InsertDefinition(false, document.ActionDefinitions.Count);
            }
            for (int i = 0; i < rows; i++)
            {
                document.InsertRow(document.ActionSets.Count);
            }
        }

        /// <summary>
        /// The name of a column without title: A, B, ..., Z, AA, AB, ...
        /// </summary>
        public static string GetDefaultColumnName(int index)
        {
            string name = string.Empty;
            for (int i = index + 1; i > 0; i = (i - 1) / 26)
            {
                name = (char)('A' + (i - 1) % 26) + name;
            }
            return name;
        }

        public static string GetDisplayText(DTExpressionInstance instance, int index)
        {
            return GetDisplayText(instance, index, null, null);
        }

        /// <summary>
        /// The text of a parameter as shown: "otherwise" for an otherwise cell, numbers and dates
        /// formatted with the format in the culture.
        /// </summary>
        public static string GetDisplayText(DTExpressionInstance instance, int index, CultureInfo culture, string format)
        {
            if (instance == null)
            {
                return null;
            }
            if (instance.IsOtherwisePredicate)
            {
                return "otherwise";
            }
            if (instance.OverridesExpression)
            {
                return instance.Text;
            }
            string text = instance.GetParameterText(index);
            if (string.IsNullOrEmpty(format) || string.IsNullOrEmpty(text))
            {
                return text;
            }
            culture = culture ?? CultureInfo.InvariantCulture;
            decimal number;
            DateTime date;
            if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(format, culture);
            }
            if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                return date.ToString(format, culture);
            }
            return text;
        }

        /// <summary>
        /// The BAL rule of a row: its conditions joined by "and" (an otherwise condition as the
        /// negation of its siblings), then its enabled actions.
        /// </summary>
        public static string GetRuleText(DTActionSet actionSet)
        {
            StringBuilder text = new StringBuilder();
            List<string> conditions = new List<string>();
            foreach (DTDefinition definition in actionSet.Model.ConditionDefinitions)
            {
                DTCondition condition = actionSet.Cell(definition) as DTCondition;
                if (condition == null)
                {
                    continue;
                }
                DTExpressionInstance instance = condition.Expression;
                if (instance.IsOtherwisePredicate)
                {
                    List<string> others = condition.From.Conditions.Where(c => c.Xml != condition.Xml && !c.Expression.IsOtherwisePredicate)
                        .Select(c => c.Expression.Text).ToList();
                    if (others.Count > 0)
                    {
                        conditions.Add("it is not true that ( " + string.Join(" or ", others) + " )");
                    }
                }
                else
                {
                    conditions.Add(instance.Text);
                }
            }
            if (conditions.Count > 0)
            {
                text.Append("if\n\t").Append(string.Join("\n\tand ", conditions)).Append('\n');
            }
            text.Append("then\n");
            foreach (DTDefinition definition in actionSet.Model.ActionDefinitions)
            {
                DTAction action = actionSet.Cell(definition) as DTAction;
                if (action != null && action.Enabled)
                {
                    text.Append('\t').Append(action.Expression.Text).Append(";\n");
                }
            }
            return text.ToString();
        }
    }

    public static class DTFriendlyMessage
    {
        private static readonly Regex _code = new Regex("^[A-Z]+-\\d+:\\s*");

        /// <summary>
        /// The message without its technical code ("DT-101: ...").
        /// </summary>
        public static string TryReplaceMessage(string message)
        {
            return message == null ? null : _code.Replace(message, string.Empty);
        }
    }

    public static class DTExpressionUtilities
    {
        /// <summary>
        /// Trims a condition expression, folds its blanks and drops a final ';'.
        /// </summary>
        public static void NormalizeConditionDefinition(IlrDTExpressionManager manager, ref string text)
        {
            text = Regex.Replace((text ?? string.Empty).Trim(), "\\s+", " ").TrimEnd(';').TrimEnd();
        }

        /// <summary>
        /// The fixed parts of an expression text, the parts the user may not change.
        /// </summary>
        public static string[] GetFrozenRegionList(IlrDTExpressionText expressionText, bool isCondition)
        {
            if (expressionText == null || expressionText.Template == null)
            {
                return null;
            }
            return expressionText.Template.Parts.Where(p => p.Trim().Length > 0).ToArray();
        }
    }
}

namespace ILOG.Rules.Dtx.Commands
{
    using ILOG.Rules.Dtx.RuleTeamServer;

    /// <summary>
    /// Sets the parameters of an action cell from a text written on its column's expression.
    /// </summary>
    public class DTSetActionExpressionCommand
    {
        private readonly PropertyTable _table;
        private readonly DTActionSet _row;
        private readonly int _column;
        private readonly string _text;

        public DTSetActionExpressionCommand(PropertyTable table, DTActionSet row, int column, string text)
        {
            _table = table;
            _row = row;
            _column = column;
            _text = text;
        }

        public void Execute()
        {
            DTDefinition definition = _row.Model.ActionDefinitions[_column];
            DTAction action = (DTAction)_row.EnsureCell(definition);
            SetExpression.Apply(action.Expression, definition, _text);
            _table.Edit.Modified();
        }
    }

    /// <summary>
    /// Sets the parameters of a condition cell from a text written on its column's expression.
    /// </summary>
    public class DTSetConditionExpressionCommand
    {
        private readonly PropertyTable _table;
        private readonly PropertyCell _cell;
        private readonly string _text;

        public DTSetConditionExpressionCommand(PropertyTable table, PropertyCell cell, string text)
        {
            _table = table;
            _cell = cell;
            _text = text;
        }

        public void Execute()
        {
            DTDocument document = _table.Edit.Document;
            DTDefinition definition = document.ConditionDefinitions[_cell.ColumnIndex];
            DTCondition condition = (DTCondition)document.ActionSets[_cell.RowIndex].EnsureCell(definition);
            if (string.Equals((_text ?? string.Empty).Trim(), "otherwise", StringComparison.OrdinalIgnoreCase))
            {
                condition.Expression.SetOtherwise();
            }
            else
            {
                SetExpression.Apply(condition.Expression, definition, _text);
            }
            _table.Edit.Modified();
        }
    }

    internal static class SetExpression
    {
        internal static void Apply(DTExpressionInstance instance, DTDefinition definition, string text)
        {
            List<string> parameters = DTTemplate.Of(definition).Match(text);
            if (parameters == null)
            {
                throw new ArgumentException("The text does not follow the expression of the column: " + text, "text");
            }
            for (int i = 0; i < parameters.Count; i++)
            {
                instance.SetParameterText(i, parameters[i]);
            }
        }
    }
}

namespace ILOG.Rules.Dt.Expression
{
    /// <summary>
    /// Checks the text of a cell against the expression of its column.
    /// </summary>
    public static class ExpressionHelper
    {
        public class Error
        {
            internal Error(string message)
            {
                Message = message;
            }

            public string Message { get; private set; }
        }

        /// <summary>
        /// Null when the text follows the expression and read without error, else why not. The
        /// fixed parts are compared ignoring case in the culture (invariant when null).
        /// </summary>
        public static Error CheckExpressionInstanceText(ExpressionDefinition definition, string text, IlrSyntaxTree syntaxTree, CultureInfo culture, bool isCondition)
        {
            if (syntaxTree != null && syntaxTree.HasErrorRecovery())
            {
                return new Error(syntaxTree.Markers.First(m => m.GetSeverity() >= 2).GetMessage());
            }
            if (definition.Definition.IsCondition != isCondition)
            {
                return new Error(isCondition ? "La columna no es una condición" : "La columna no es una acción");
            }
            if (isCondition && string.Equals((text ?? string.Empty).Trim(), "otherwise", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            if (ILOG.Rules.Dtx.DTTemplate.Of(definition.Definition).Match(text, culture) == null)
            {
                return new Error("El texto no sigue la expresión de la columna: " + definition.GetExpressionText());
            }
            return null;
        }
    }
}
