// Stand-in for the ILOG business action language (BAL) parser and its web front end
// (ILOG.Rules.Brl.*, ILOG.Rules.Parser.*, ILOG.Rules.Blx.Forms): a plain checker of BAL texts.
// A text is cut into words, numbers, strings and placeholders; the words are matched against
// the BAL keywords and the phrases of the business object model (classes, "the <member> of",
// rule set parameters). Unknown words and a missing "then" are reported as problems; the text
// comes back as HTML with one span per element, and predictions complete the word at the cursor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using ILOG.J2CsMapping.Collections;
using ILOG.Rules.Brl.Brldf;
using ILOG.Rules.Brl.Parsing;
using ILOG.Rules.BusinessModel;
using ILOG.Rules.Model;
using ILOG.Rules.Parser;

namespace ILOG.J2CsMapping.Collections
{
    /// <summary>
    /// A set of objects (the Java collections API as mapped to .NET).
    /// </summary>
    public interface ISet : IEnumerable
    {
        bool Add(object item);

        bool Contains(object item);

        int Count { get; }
    }

    internal class HashedSet : ISet
    {
        private readonly HashSet<object> _items = new HashSet<object>();

        public bool Add(object item)
        {
            return _items.Add(item);
        }

        public bool Contains(object item)
        {
            return _items.Contains(item);
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}

namespace ILOG.Rules.Brl
{
    /// <summary>
    /// A problem found in a BAL text. Kind 1: a word unknown to the vocabulary; kind 2: a
    /// structure error. Severity 2: error; 1: warning.
    /// </summary>
    public class IlrBRLMarker
    {
        private readonly int _kind;
        private readonly int _severity;
        private readonly int _offset;
        private readonly int _length;
        private readonly string _message;

        internal IlrBRLMarker(int kind, int severity, int offset, int length, string message)
        {
            _kind = kind;
            _severity = severity;
            _offset = offset;
            _length = length;
            _message = message;
        }

        public int GetKind()
        {
            return _kind;
        }

        public int GetSeverity()
        {
            return _severity;
        }

        public int GetOffset()
        {
            return _offset;
        }

        public int GetLength()
        {
            return _length;
        }

        public string GetMessage()
        {
            return _message;
        }
    }

    internal enum BalTokenKind
    {
        Word,
        Number,
        Text,
        Placeholder,
        Variable,
        Punctuation,
        NewLine
    }

    internal enum BalRole
    {
        Keyword,
        Vocabulary,
        Variable,
        Value,
        Unknown,
        Punctuation,
        NewLine
    }

    /// <summary>
    /// What a text must be: a whole rule, a condition, an action or a list of preconditions.
    /// </summary>
    internal enum BalTextKind
    {
        Rule,
        Condition,
        Action,
        Precondition
    }

    internal class BalToken
    {
        internal BalTokenKind Kind;
        internal int Offset;
        internal int Length;
        internal string Text;
    }

    /// <summary>
    /// An element of a checked text: one or more tokens with their role.
    /// </summary>
    internal class BalElement
    {
        internal BalRole Role;
        internal int Offset;
        internal int Length;
        internal string Text;
        internal BalPhrase Phrase;
        internal string Problem;
    }

    /// <summary>
    /// A phrase of the language: a keyword or a phrase of the vocabulary.
    /// </summary>
    internal class BalPhrase
    {
        internal string[] Words;
        internal BalRole Role;
        internal string Text;
        /// <summary>
        /// The BOM member or class the phrase stands for ("Class.Member").
        /// </summary>
        internal string Concept;
        internal BomMember Member;
    }

    /// <summary>
    /// The vocabulary of a text: the BAL keywords, the phrases of the business object model and
    /// the variables, compared in one culture.
    /// </summary>
    internal class BalVocabulary
    {
        private static readonly string[] _keywords =
        {
            "definitions", "if", "then", "else", "and", "or", "not", "all of the following conditions are true",
            "any of the following conditions is true", "is", "is not", "is more than", "is less than", "is at least",
            "is at most", "is between", "is one of", "is not one of", "equals", "contains", "does not contain",
            "starts with", "ends with", "set", "to", "print", "true", "false", "null", "the", "of", "a", "an", "in",
            "where", "there is", "there is no", "the number of", "otherwise", "plus", "minus", "times", "divided by"
        };

        private readonly List<BalPhrase> _phrases = new List<BalPhrase>();
        private readonly CompareInfo _compare;
        private readonly CultureInfo _culture;

        internal BalVocabulary(IlrBRLDefinition definition, RuleSetParameterVariableProvider variables, ISet categories, bool automaticVariables)
        {
            _culture = definition.Culture;
            _compare = _culture.CompareInfo;
            foreach (string keyword in _keywords)
            {
                Add(keyword, BalRole.Keyword, null, null);
            }
            BomModel bom = definition.BusinessModel;
            if (bom != null)
            {
                foreach (BomClass bomClass in bom.Classes)
                {
                    if (automaticVariables)
                    {
                        Add(bomClass.Verbalization, BalRole.Vocabulary, bomClass.Name, null);
                        Add("the " + bomClass.Verbalization, BalRole.Vocabulary, bomClass.Name, null);
                        Add("a " + bomClass.Verbalization, BalRole.Vocabulary, bomClass.Name, null);
                    }
                    foreach (BomMember member in bomClass.Members)
                    {
                        if (categories != null && member.Categories.Length > 0 && !member.Categories.Any(c => categories.Contains(c)))
                        {
                            continue;
                        }
                        Add("the " + member.Verbalization + " of", BalRole.Vocabulary, member.FullName, member);
                        IList<string> values = member.StandardValues();
                        if (values != null)
                        {
                            foreach (string value in values)
                            {
                                Add(value, BalRole.Value, member.FullName, member);
                            }
                        }
                    }
                }
            }
            if (variables != null)
            {
                foreach (RuleSetParameter parameter in variables.Variables)
                {
                    Add(parameter.Name, BalRole.Variable, parameter.Type, null);
                    Add("the " + parameter.Name, BalRole.Variable, parameter.Type, null);
                }
            }
            _phrases.Sort((a, b) => b.Words.Length.CompareTo(a.Words.Length));
        }

        internal IList<BalPhrase> Phrases
        {
            get { return _phrases; }
        }

        internal CultureInfo Culture
        {
            get { return _culture; }
        }

        private void Add(string text, BalRole role, string concept, BomMember member)
        {
            string[] words = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0)
            {
                _phrases.Add(new BalPhrase { Words = words, Role = role, Text = text, Concept = concept, Member = member });
            }
        }

        internal bool Same(string a, string b)
        {
            return _compare.Compare(a, b, CompareOptions.IgnoreCase) == 0;
        }

        internal bool StartsWith(string text, string prefix)
        {
            return _compare.IsPrefix(text, prefix, CompareOptions.IgnoreCase);
        }

        internal bool IsVariable(string name)
        {
            return _phrases.Any(p => (p.Role == BalRole.Variable || p.Role == BalRole.Vocabulary) && p.Words.Length == 1 && Same(p.Words[0], name));
        }
    }

    /// <summary>
    /// Cuts a text into tokens and checks it against a vocabulary.
    /// </summary>
    internal static class BalChecker
    {
        internal static List<BalToken> Tokenize(string text)
        {
            List<BalToken> tokens = new List<BalToken>();
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                int start = i;
                if (c == '\n')
                {
                    tokens.Add(new BalToken { Kind = BalTokenKind.NewLine, Offset = i, Length = 1, Text = "\n" });
                    i++;
                }
                else if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (c == '"' || c == '\'')
                {
                    int end = text.IndexOf(c, i + 1);
                    i = end < 0 ? text.Length : end + 1;
                    tokens.Add(new BalToken { Kind = c == '"' ? BalTokenKind.Text : BalTokenKind.Variable, Offset = start, Length = i - start, Text = text.Substring(start, i - start) });
                }
                else if (char.IsDigit(c) || (c == '-' && i + 1 < text.Length && char.IsDigit(text[i + 1])))
                {
                    i++;
                    while (i < text.Length && (char.IsDigit(text[i]) || ((text[i] == '.' || text[i] == '/' || text[i] == ':' || text[i] == '-') && i + 1 < text.Length && char.IsDigit(text[i + 1]))))
                    {
                        i++;
                    }
                    tokens.Add(new BalToken { Kind = BalTokenKind.Number, Offset = start, Length = i - start, Text = text.Substring(start, i - start) });
                }
                else if (c == '<' && text.IndexOf('>', i) > i && text.Substring(i + 1, text.IndexOf('>', i) - i - 1).All(ch => char.IsLetter(ch) || ch == ' '))
                {
                    i = text.IndexOf('>', i) + 1;
                    tokens.Add(new BalToken { Kind = BalTokenKind.Placeholder, Offset = start, Length = i - start, Text = text.Substring(start, i - start) });
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    while (i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_'))
                    {
                        i++;
                    }
                    tokens.Add(new BalToken { Kind = BalTokenKind.Word, Offset = start, Length = i - start, Text = text.Substring(start, i - start) });
                }
                else
                {
                    i++;
                    tokens.Add(new BalToken { Kind = BalTokenKind.Punctuation, Offset = start, Length = 1, Text = text.Substring(start, 1) });
                }
            }
            return tokens;
        }

        /// <summary>
        /// The elements of the text with their roles, and the problems found.
        /// </summary>
        internal static List<BalElement> Check(string text, BalVocabulary vocabulary, BalTextKind kind, bool reportErrors, List<IlrBRLMarker> markers)
        {
            List<BalToken> tokens = Tokenize(text ?? string.Empty);
            List<BalElement> elements = new List<BalElement>();
            int i = 0;
            while (i < tokens.Count)
            {
                BalToken token = tokens[i];
                if (token.Kind != BalTokenKind.Word)
                {
                    BalElement element = new BalElement { Offset = token.Offset, Length = token.Length, Text = token.Text };
                    switch (token.Kind)
                    {
                        case BalTokenKind.NewLine:
                            element.Role = BalRole.NewLine;
                            break;
                        case BalTokenKind.Punctuation:
                            element.Role = BalRole.Punctuation;
                            break;
                        case BalTokenKind.Variable:
                            string name = token.Text.Trim('\'');
                            element.Role = vocabulary.IsVariable(name) ? BalRole.Variable : BalRole.Unknown;
                            if (element.Role == BalRole.Unknown)
                            {
                                element.Problem = string.Format("La variable '{0}' no está definida", name);
                            }
                            break;
                        default:
                            element.Role = BalRole.Value;
                            break;
                    }
                    elements.Add(element);
                    i++;
                    continue;
                }
                BalPhrase match = null;
                foreach (BalPhrase phrase in vocabulary.Phrases)
                {
                    if (Matches(tokens, i, phrase, vocabulary))
                    {
                        match = phrase;
                        break;
                    }
                }
                if (match == null)
                {
                    elements.Add(new BalElement { Role = BalRole.Unknown, Offset = token.Offset, Length = token.Length, Text = token.Text,
                        Problem = string.Format("'{0}' no pertenece al vocabulario", token.Text) });
                    i++;
                }
                else
                {
                    BalToken last = tokens[i + match.Words.Length - 1];
                    elements.Add(new BalElement { Role = match.Role, Offset = token.Offset, Length = last.Offset + last.Length - token.Offset,
                        Text = text.Substring(token.Offset, last.Offset + last.Length - token.Offset), Phrase = match });
                    i += match.Words.Length;
                }
            }
            if (reportErrors)
            {
                foreach (BalElement element in elements.Where(e => e.Problem != null))
                {
                    markers.Add(new IlrBRLMarker(1, 2, element.Offset, element.Length, element.Problem));
                }
                CheckStructure(elements, vocabulary, kind, text ?? string.Empty, markers);
            }
            return elements;
        }

        private static bool Matches(List<BalToken> tokens, int index, BalPhrase phrase, BalVocabulary vocabulary)
        {
            if (index + phrase.Words.Length > tokens.Count)
            {
                return false;
            }
            for (int w = 0; w < phrase.Words.Length; w++)
            {
                BalToken token = tokens[index + w];
                if (token.Kind != BalTokenKind.Word || !vocabulary.Same(token.Text, phrase.Words[w]))
                {
                    return false;
                }
            }
            return true;
        }

        private static int IndexOfKeyword(List<BalElement> elements, BalVocabulary vocabulary, string keyword)
        {
            return elements.FindIndex(e => e.Role == BalRole.Keyword && vocabulary.Same(e.Text, keyword));
        }

        private static void CheckStructure(List<BalElement> elements, BalVocabulary vocabulary, BalTextKind kind, string text, List<IlrBRLMarker> markers)
        {
            int ifIndex = IndexOfKeyword(elements, vocabulary, "if");
            int thenIndex = IndexOfKeyword(elements, vocabulary, "then");
            int elseIndex = IndexOfKeyword(elements, vocabulary, "else");
            if (kind == BalTextKind.Rule)
            {
                if (elements.Count == 0)
                {
                    return;
                }
                if (thenIndex < 0)
                {
                    markers.Add(new IlrBRLMarker(2, 2, text.Length, 0, "Falta la parte 'then' de la regla"));
                }
                else
                {
                    if (ifIndex > thenIndex)
                    {
                        markers.Add(new IlrBRLMarker(2, 2, elements[ifIndex].Offset, elements[ifIndex].Length, "'if' debe preceder a 'then'"));
                    }
                    if (thenIndex == elements.Count - 1 || (elseIndex == thenIndex + 1))
                    {
                        markers.Add(new IlrBRLMarker(2, 2, elements[thenIndex].Offset, elements[thenIndex].Length, "La parte 'then' no tiene acciones"));
                    }
                }
                if (elseIndex >= 0 && elseIndex < thenIndex)
                {
                    markers.Add(new IlrBRLMarker(2, 2, elements[elseIndex].Offset, elements[elseIndex].Length, "'else' debe seguir a 'then'"));
                }
            }
            else
            {
                foreach (string keyword in kind == BalTextKind.Action ? new[] { "if", "then", "else" } : new[] { "then", "else", "set" })
                {
                    int index = IndexOfKeyword(elements, vocabulary, keyword);
                    if (index >= 0)
                    {
                        markers.Add(new IlrBRLMarker(2, 2, elements[index].Offset, elements[index].Length,
                            string.Format("'{0}' no está permitido en {1}", elements[index].Text, kind == BalTextKind.Action ? "una acción" : "una condición")));
                    }
                }
            }
        }

        private static string Describe(BalRole role)
        {
            switch (role)
            {
                case BalRole.Keyword: return "Palabra clave";
                case BalRole.Value: return "Valor";
                case BalRole.Variable: return "Variable";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// The text as HTML: one span per element (keyword, vocabulary, variable, value, error),
        /// each with a tooltip; line breaks become br.
        /// </summary>
        internal static string ToHtml(string text, List<BalElement> elements, IList<int[]> frozen, List<string> tooltips)
        {
            StringBuilder html = new StringBuilder();
            int position = 0;
            foreach (BalElement element in elements)
            {
                html.Append(HttpUtility.HtmlEncode(text.Substring(position, element.Offset - position)).Replace("\t", "&#9;").Replace("\r", "&#13;"));
                position = element.Offset + element.Length;
                if (element.Role == BalRole.NewLine)
                {
                    html.Append("<br/>");
                    continue;
                }
                string css;
                switch (element.Role)
                {
                    case BalRole.Keyword: css = "ilrn_keyword"; break;
                    case BalRole.Vocabulary: css = "ilrn_vocabulary"; break;
                    case BalRole.Variable: css = "ilrn_variable"; break;
                    case BalRole.Value: css = "ilrn_value"; break;
                    case BalRole.Unknown: css = "ilrn_error"; break;
                    default: css = "ilrn_text"; break;
                }
                if (frozen != null && frozen.Any(r => element.Offset >= r[0] && element.Offset + element.Length <= r[1]))
                {
                    css += " ilrn_frozen";
                }
                // Every span carries its tooltip as its last attribute and the only double-quoted
                // one (the editors strip the tooltips from the markup by that pattern): the
                // problem, the concept, or the role.
                string tooltip = element.Problem ?? (element.Phrase != null && element.Phrase.Concept != null ? element.Phrase.Concept : Describe(element.Role));
                tooltips.Add(tooltip);
                html.Append("<span class='").Append(css).Append("' ilogtooltip=\"")
                    .Append(HttpUtility.HtmlAttributeEncode(tooltip).Replace("<", "&lt;").Replace(">", "&gt;")).Append("\">")
                    .Append(HttpUtility.HtmlEncode(element.Text)).Append("</span>");
            }
            html.Append(HttpUtility.HtmlEncode(text.Substring(position)).Replace("\t", "&#9;").Replace("\r", "&#13;"));
            return html.ToString();
        }
    }
}

namespace ILOG.Rules.Brl.Syntaxtree
{
    using ILOG.Rules.Brl;

    /// <summary>
    /// The checked elements of a text and the problems found.
    /// </summary>
    public class IlrSyntaxTree
    {
        internal IlrSyntaxTree(List<BalElement> elements, List<IlrBRLMarker> markers)
        {
            Elements = elements;
            Markers = markers;
        }

        internal List<BalElement> Elements { get; private set; }

        internal List<IlrBRLMarker> Markers { get; private set; }

        /// <summary>
        /// True when errors had to be skipped to read the text.
        /// </summary>
        public bool HasErrorRecovery()
        {
            return Markers.Any(m => m.GetSeverity() >= 2);
        }
    }
}

namespace ILOG.Rules.Brl.Brldf
{
    /// <summary>
    /// The definition of the language of a parser: its culture and its business object model.
    /// </summary>
    public class IlrBRLDefinition
    {
        internal IlrBRLDefinition(BomModel businessModel, CultureInfo culture)
        {
            BusinessModel = businessModel;
            Culture = culture ?? CultureInfo.InvariantCulture;
        }

        internal BomModel BusinessModel { get; private set; }

        internal CultureInfo Culture { get; private set; }
    }

    /// <summary>
    /// The settings of a parse: variables, automatic variables, error reporting.
    /// </summary>
    public class IlrBRLParserConfigurationDef
    {
        internal bool AutomaticVariables = true;
        internal bool ReportingErrors;
        internal RuleSetParameterVariableProvider VariableProvider;
        internal BalTextKind TextKind = BalTextKind.Rule;
    }
}

namespace ILOG.Rules.Brl.Parsing
{
    using ILOG.Rules.Brl;

    /// <summary>
    /// The BAL parser of a rule parser; it gives the definition of its language.
    /// </summary>
    public class IlrBRLParser
    {
        private readonly IlrBRLDefinition _definition;

        internal IlrBRLParser(IlrBRLDefinition definition)
        {
            _definition = definition;
        }

        public IlrBRLDefinition GetDefinition()
        {
            return _definition;
        }
    }

    /// <summary>
    /// A text to parse, in a culture, for a language definition.
    /// </summary>
    public class IlrBRLParserInput
    {
        internal IlrBRLParserInput(string text, CultureInfo culture, IlrBRLDefinition definition)
        {
            Text = text ?? string.Empty;
            Culture = culture;
            Definition = definition;
        }

        internal string Text { get; private set; }

        internal CultureInfo Culture { get; private set; }

        internal IlrBRLDefinition Definition { get; private set; }

        internal ISet CategoryFilter { get; set; }

        internal BalTextKind? TextKind { get; set; }
    }

    public class IlrBRLMutableParserInput : IlrBRLParserInput
    {
        internal IlrBRLMutableParserInput(string text, CultureInfo culture, IlrBRLDefinition definition)
            : base(text, culture, definition)
        {
        }

        /// <summary>
        /// Only the members of the business object model in these categories (and those without
        /// category) are known.
        /// </summary>
        public void SetCategoryFilter(ISet categories)
        {
            CategoryFilter = categories;
        }
    }

    public class IlrBRLDefaultParserInput : IlrBRLMutableParserInput
    {
        public IlrBRLDefaultParserInput(string text, CultureInfo culture, IlrBRLDefinition definition)
            : base(text, culture, definition)
        {
        }
    }

    public class IlrBRLMutableParserConfiguration : IlrBRLParserConfigurationDef
    {
        internal IlrBRLMutableParserConfiguration()
        {
        }

        /// <summary>
        /// With automatic variables, a class of the model names an object of that class.
        /// </summary>
        public void UseAutomaticVariables(bool value)
        {
            AutomaticVariables = value;
        }

        public void SetReportingErrors(bool value)
        {
            ReportingErrors = value;
        }

        public void SetVariableProvider(RuleSetParameterVariableProvider provider)
        {
            VariableProvider = provider;
        }
    }

    public class IlrBRLDefaultParserConfiguration : IlrBRLMutableParserConfiguration
    {
        public IlrBRLDefaultParserConfiguration()
        {
        }
    }

    /// <summary>
    /// Where and how to predict: the cursor offset, the collector of the predictions, and
    /// whether placeholders and whole sentences are proposed.
    /// </summary>
    public class IlrBRLMutablePredictionConfiguration
    {
        internal IlrBRLMutablePredictionConfiguration(int offset)
        {
            Offset = offset;
        }

        internal int Offset { get; private set; }

        internal ILOG.Rules.Brl.Web.IlrBRLPredictions Predictions { get; private set; }

        internal bool TemplateMode { get; private set; }

        internal bool SentenceCompletion { get; set; }

        internal string Concept { get; set; }

        internal bool WithValues { get; set; }

        public void SetPredictions(ILOG.Rules.Brl.Web.IlrBRLPredictions predictions)
        {
            Predictions = predictions;
        }

        /// <summary>
        /// In template mode, placeholders ("&lt;a number&gt;") are proposed along with values.
        /// </summary>
        public void SetTemplateMode(bool value)
        {
            TemplateMode = value;
        }
    }

    public class IlrBRLDefaultPredictionConfiguration : IlrBRLMutablePredictionConfiguration
    {
        /// <param name="concept">The member whose values are proposed when the request names none.</param>
        /// <param name="withValues">Whether the values of the members' domains are proposed.</param>
        /// <param name="withPlaceholders">Whether placeholders are proposed (as in template mode).</param>
        public IlrBRLDefaultPredictionConfiguration(int offset, string concept, bool templateMode, bool sentenceCompletion, bool withValues, bool withPlaceholders)
            : base(offset)
        {
            SetTemplateMode(templateMode || withPlaceholders);
            SentenceCompletion = sentenceCompletion;
            Concept = concept;
            WithValues = withValues;
        }
    }
}

namespace ILOG.Rules.Brl.Web
{
    using ILOG.Rules.Brl;

    public class IlrBRLHtmlParseResult
    {
        private readonly string[] _tooltips;

        internal IlrBRLHtmlParseResult(string htmlRule, IlrBRLMarker[] problems, string[] tooltips)
        {
            HtmlRule = htmlRule;
            Problems = problems;
            _tooltips = tooltips;
        }

        public string HtmlRule { get; private set; }

        public IlrBRLMarker[] Problems { get; private set; }

        /// <summary>
        /// The tooltips of the spans of HtmlRule that carry one, in order.
        /// </summary>
        public string[] GetTooltips()
        {
            return _tooltips;
        }
    }

    /// <summary>
    /// The collector the predictions of a Predict call are added to.
    /// </summary>
    public class IlrBRLPredictions : List<IlrBRLPredictResult.Prediction>
    {
    }

    public class IlrBRLPredictResult
    {
        internal IlrBRLPredictResult(Prediction[] predictions)
        {
            Predictions = predictions;
        }

        public Prediction[] Predictions { get; private set; }

        /// <summary>
        /// The part of the text a prediction replaces.
        /// </summary>
        public class Selection
        {
            private readonly int _offset;
            private readonly int _length;

            internal Selection(int offset, int length)
            {
                _offset = offset;
                _length = length;
            }

            public int GetOffset()
            {
                return _offset;
            }

            public int GetLength()
            {
                return _length;
            }
        }

        /// <summary>
        /// A proposal. PredictionType and IconId: 0 keyword, 1 vocabulary, 2 variable, 3 value,
        /// 4 placeholder.
        /// </summary>
        public class Prediction
        {
            private readonly string _concept;
            private readonly string _valueEditor;
            private readonly Selection _selection;

            internal Prediction(int type, string display, string proposal, string concept, string valueEditor, Selection selection)
            {
                PredictionType = type;
                IconId = type;
                Display = display;
                Proposal = proposal;
                _concept = concept;
                _valueEditor = valueEditor;
                _selection = selection;
            }

            public int IconId { get; private set; }

            public int PredictionType { get; private set; }

            public string Display { get; private set; }

            public string Proposal { get; private set; }

            public string GetConcept()
            {
                return _concept;
            }

            /// <summary>
            /// The name of the rule extension that edits the values of the concept, or null.
            /// </summary>
            public string GetValueEditor()
            {
                return _valueEditor;
            }

            public Selection GetSelection()
            {
                return _selection;
            }
        }
    }

    /// <summary>
    /// Parses BAL texts into HTML with their problems, and predicts at a cursor.
    /// </summary>
    public class IlrBRLHtmlParser
    {
        private readonly IlrBRLParser _parser;

        public IlrBRLHtmlParser(IlrBRLParser parser)
        {
            if (parser == null)
            {
                throw new ArgumentNullException("parser");
            }
            _parser = parser;
        }

        public IlrBRLHtmlParseResult Parse(IlrBRLParserInput input, IlrBRLParserConfigurationDef configuration)
        {
            return Parse(input, configuration, null);
        }

        /// <summary>
        /// Frozen regions are texts the user may not change; their spans get the ilrn_frozen class.
        /// </summary>
        public IlrBRLHtmlParseResult Parse(IlrBRLParserInput input, IlrBRLParserConfigurationDef configuration, string[] frozenRegions)
        {
            BalVocabulary vocabulary = CreateVocabulary(input, configuration);
            List<IlrBRLMarker> markers = new List<IlrBRLMarker>();
            BalTextKind kind = input.TextKind ?? configuration.TextKind;
            List<BalElement> elements = BalChecker.Check(input.Text, vocabulary, kind, configuration.ReportingErrors, markers);
            List<int[]> frozen = new List<int[]>();
            if (frozenRegions != null)
            {
                int from = 0;
                foreach (string region in frozenRegions.Where(r => !string.IsNullOrEmpty(r)))
                {
                    int at = input.Text.IndexOf(region, from, StringComparison.Ordinal);
                    if (at >= 0)
                    {
                        frozen.Add(new[] { at, at + region.Length });
                        from = at + region.Length;
                    }
                }
            }
            List<string> tooltips = new List<string>();
            string html = BalChecker.ToHtml(input.Text, elements, frozen, tooltips);
            return new IlrBRLHtmlParseResult(html, markers.ToArray(), tooltips.ToArray());
        }

        /// <summary>
        /// Proposes what may be written at the cursor: the keywords, phrases and variables that
        /// start with the word being typed; for a placeholder concept, the values of that member.
        /// </summary>
        public IlrBRLPredictResult Predict(IlrBRLParserInput input, IlrBRLParserConfigurationDef configuration, IlrBRLMutablePredictionConfiguration predictionConfiguration, string placeHolderConcept)
        {
            BalVocabulary vocabulary = CreateVocabulary(input, configuration);
            string text = input.Text;
            int offset = Math.Max(0, Math.Min(predictionConfiguration.Offset, text.Length));
            int start = offset;
            while (start > 0 && (char.IsLetterOrDigit(text[start - 1]) || text[start - 1] == '_'))
            {
                start--;
            }
            string fragment = text.Substring(start, offset - start);
            IlrBRLPredictResult.Selection selection = new IlrBRLPredictResult.Selection(start, fragment.Length);
            IlrBRLPredictions predictions = predictionConfiguration.Predictions ?? new IlrBRLPredictions();
            placeHolderConcept = placeHolderConcept ?? predictionConfiguration.Concept;
            if (placeHolderConcept != null && input.Definition.BusinessModel != null)
            {
                BomMember member = input.Definition.BusinessModel.Classes.SelectMany(c => c.Members).FirstOrDefault(m => m.FullName == placeHolderConcept);
                IList<string> values = member == null ? null : member.StandardValues();
                if (values != null)
                {
                    foreach (string value in values.Where(v => vocabulary.StartsWith(v, fragment)))
                    {
                        predictions.Add(new IlrBRLPredictResult.Prediction(3, value, value, placeHolderConcept, member.ValueEditor, selection));
                    }
                }
            }
            foreach (BalPhrase phrase in vocabulary.Phrases.OrderBy(p => p.Text, StringComparer.Create(vocabulary.Culture, true)))
            {
                if ((fragment.Length > 0 && !vocabulary.StartsWith(phrase.Text, fragment)) || (phrase.Role == BalRole.Value && !predictionConfiguration.WithValues))
                {
                    continue;
                }
                string proposal = predictionConfiguration.SentenceCompletion || fragment.Length == 0 ? phrase.Text : phrase.Words[0];
                if (predictions.Any(p => p.Proposal == proposal))
                {
                    continue;
                }
                int type = phrase.Role == BalRole.Keyword ? 0 : phrase.Role == BalRole.Vocabulary ? 1 : 2;
                predictions.Add(new IlrBRLPredictResult.Prediction(type, phrase.Text, proposal, phrase.Concept,
                    phrase.Member != null ? phrase.Member.ValueEditor : null, selection));
            }
            if (predictionConfiguration.TemplateMode)
            {
                foreach (string placeholder in new[] { "<a number>", "<a string>", "<a date>" })
                {
                    predictions.Add(new IlrBRLPredictResult.Prediction(4, placeholder, placeholder, null, null, selection));
                }
            }
            return new IlrBRLPredictResult(predictions.ToArray());
        }

        private BalVocabulary CreateVocabulary(IlrBRLParserInput input, IlrBRLParserConfigurationDef configuration)
        {
            IlrBRLDefinition definition = input.Definition ?? _parser.GetDefinition();
            return new BalVocabulary(definition, configuration.VariableProvider, input.CategoryFilter, configuration.AutomaticVariables);
        }
    }
}

namespace ILOG.Rules.Parser
{
    /// <summary>
    /// Gives the rule set parameters of a rule model to the parser as variables.
    /// </summary>
    public class RuleSetParameterVariableProvider
    {
        private readonly RuleModel _model;

        public RuleSetParameterVariableProvider(RuleModel model)
        {
            _model = model;
        }

        internal IEnumerable<RuleSetParameter> Variables
        {
            get { return _model == null ? Enumerable.Empty<RuleSetParameter>() : _model.Parameters; }
        }
    }

    /// <summary>
    /// The parser of the rules of a rule model over a business object model, in a culture.
    /// </summary>
    public class RuleParser
    {
        private readonly IlrBRLParser _brlParser;

        private RuleParser(BomModel bom, RuleModel model, CultureInfo culture)
        {
            CultureInfo compare = bom != null && bom.Localizable && bom.Language != null ? bom.Language : culture;
            _brlParser = new IlrBRLParser(new IlrBRLDefinition(bom, compare));
            VariableProvider = new RuleSetParameterVariableProvider(model);
        }

        public static RuleParser Create(BomModel bom, RuleModel model, CultureInfo culture)
        {
            return new RuleParser(bom, model, culture);
        }

        public IlrBRLParser BrlParser
        {
            get { return _brlParser; }
        }

        public RuleSetParameterVariableProvider VariableProvider { get; set; }

        public ISet CreateCategorySet(string[] categories)
        {
            ISet set = new HashedSet();
            foreach (string category in categories)
            {
                set.Add(category);
            }
            return set;
        }
    }
}

namespace ILOG.Rules.Parser.Caching
{
    /// <summary>
    /// What a parser is built from: models and culture, and the parser itself.
    /// </summary>
    public interface ILoaderEnvironment
    {
        CultureInfo CurrentCulture { get; }

        BomModel BusinessObjectModel { get; }

        RuleModel RuleModel { get; }

        RuleParser GetRuleParser(CultureInfo culture, string definition);
    }

    public class LockHandle
    {
        internal LockHandle(string key)
        {
            Key = key;
        }

        internal string Key { get; private set; }
    }

    public class NewRuleParserEventArgs : EventArgs
    {
        public RuleParser RuleParser { get; set; }
    }

    /// <summary>
    /// The key of a parser: the business object model instance, the culture and the language
    /// definition name.
    /// </summary>
    public class KeyGenerator
    {
        // Each model instance is numbered once: Mono takes an object's identity hash from the
        // address it had when first asked, and gives it again to a later object allocated there,
        // so the hash would let two models share a key (and a parser that another request holds).
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<BomModel, object> InstanceNumbers =
            new System.Runtime.CompilerServices.ConditionalWeakTable<BomModel, object>();
        private static int _lastInstanceNumber;

        private readonly BomModel _bom;
        private readonly CultureInfo _culture;

        public KeyGenerator(BomModel bom, CultureInfo culture)
        {
            _bom = bom;
            _culture = culture;
        }

        public string GetUniqueID(string definition)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}|{1}|{2}", _bom == null ? 0
                : InstanceNumbers.GetValue(_bom, model => System.Threading.Interlocked.Increment(ref _lastInstanceNumber)),
                _culture == null ? string.Empty : _culture.Name, definition);
        }
    }

    /// <summary>
    /// Keeps the parsers by key; a parser is lent to one user at a time (GetAndLock / Unlock).
    /// On a miss, NewRuleParser is raised for a handler to build the parser.
    /// </summary>
    public class RuleParserCache
    {
        private static readonly RuleParserCache _default = new RuleParserCache();
        private readonly Dictionary<string, RuleParser> _parsers = new Dictionary<string, RuleParser>();
        private readonly Dictionary<string, int> _owners = new Dictionary<string, int>();

        public static RuleParserCache DefaultCache
        {
            get { return _default; }
        }

        public event EventHandler<NewRuleParserEventArgs> NewRuleParser;

        public RuleParser GetAndLock(string key, out LockHandle handle)
        {
            lock (_parsers)
            {
                // A parser is lent to one thread at a time; the thread that holds it may take it
                // again. A lender that never gives it back loses it after a minute.
                int owner;
                DateTime until = DateTime.UtcNow.AddMinutes(1);
                while (_owners.TryGetValue(key, out owner) && owner != System.Threading.Thread.CurrentThread.ManagedThreadId && DateTime.UtcNow < until)
                {
                    System.Threading.Monitor.Wait(_parsers, 1000);
                }
                RuleParser parser;
                if (!_parsers.TryGetValue(key, out parser))
                {
                    NewRuleParserEventArgs args = new NewRuleParserEventArgs();
                    EventHandler<NewRuleParserEventArgs> handler = NewRuleParser;
                    if (handler != null)
                    {
                        handler(this, args);
                    }
                    parser = args.RuleParser;
                    if (parser == null)
                    {
                        throw new InvalidOperationException("No rule parser for " + key);
                    }
                    _parsers[key] = parser;
                }
                _owners[key] = System.Threading.Thread.CurrentThread.ManagedThreadId;
                handle = new LockHandle(key);
                return parser;
            }
        }

        public void Unlock(LockHandle handle)
        {
            lock (_parsers)
            {
                _owners.Remove(handle.Key);
                System.Threading.Monitor.PulseAll(_parsers);
            }
        }
    }
}

namespace ILOG.Rules.Blx.Forms
{
    using ILOG.Rules.Brl.Parsing;

    public class QueryBRLParserInputEventArgs : EventArgs
    {
        public IlrBRLParserInput BRLParserInput { get; set; }
    }

    public class QueryParserConfigurationEventArgs : EventArgs
    {
        public IlrBRLMutableParserConfiguration ParserConfiguration { get; set; }
    }

    public class QueryPredictionConfigurationEventArgs : EventArgs
    {
        public IlrBRLMutablePredictionConfiguration PredictionConfiguration { get; set; }
    }
}
