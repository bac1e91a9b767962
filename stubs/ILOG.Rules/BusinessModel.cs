// Stand-in for the ILOG business object model (ILOG.Rules.BusinessModel, ILOG.Rules.Vocabulary.Model,
// ILOG.Rules.Validation): the classes of the business objects and their members, with the
// phrases (verbalizations) the rules use for them, read from a small XML form:
//
//   <bom language="es-ES">
//     <class name="Nortebex.Syllabus.Infrastructure.Bom.Ilog.Reconocimiento" verbalization="reconocimiento">
//       <member name="ModalidadId" type="System.Int32" verbalization="modalidad"
//               valueEditor="Nortebex.Syllabus.Infrastructure.RuleConverters.Modalidad" values="1,2" categories="Fechas"/>
//     </class>
//   </bom>
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace ILOG.Rules.BusinessModel
{
    public class BomModel
    {
        private readonly List<BomClass> _classes = new List<BomClass>();

        public BomModel()
        {
            Language = CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// The language of the verbalizations.
        /// </summary>
        public CultureInfo Language { get; set; }

        /// <summary>
        /// When true, the parsers compare the phrases in the model's Language (case and accents as
        /// that culture folds them) rather than ordinally.
        /// </summary>
        public bool Localizable { get; set; }

        internal IList<BomClass> Classes
        {
            get { return _classes; }
        }

        public void LoadModel(XmlReader reader)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(reader);
            XmlElement root = document.DocumentElement;
            if (root == null || root.LocalName != "bom")
            {
                throw new FormatException("Not a business object model: the root element must be <bom>");
            }
            if (root.HasAttribute("language"))
            {
                Language = new CultureInfo(root.GetAttribute("language"));
            }
            foreach (XmlElement classElement in root.GetElementsByTagName("class"))
            {
                BomClass bomClass = new BomClass(classElement.GetAttribute("name"), Attribute(classElement, "verbalization"));
                foreach (XmlElement memberElement in classElement.GetElementsByTagName("member"))
                {
                    BomMember member = new BomMember(bomClass, memberElement.GetAttribute("name"), Attribute(memberElement, "type") ?? "System.String",
                        Attribute(memberElement, "verbalization"));
                    member.ValueEditor = Attribute(memberElement, "valueEditor");
                    member.Values = Split(Attribute(memberElement, "values"));
                    member.Categories = Split(Attribute(memberElement, "categories"));
                    bomClass.Members.Add(member);
                }
                _classes.Add(bomClass);
            }
        }

        private static string Attribute(XmlElement element, string name)
        {
            return element.HasAttribute(name) ? element.GetAttribute(name) : null;
        }

        private static string[] Split(string text)
        {
            return text == null ? new string[0] : text.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
        }

        internal BomClass FindClass(string name)
        {
            return _classes.FirstOrDefault(c => c.Name == name || c.Name.EndsWith("." + name, StringComparison.Ordinal));
        }
    }

    internal class BomClass
    {
        internal BomClass(string name, string verbalization)
        {
            Name = name;
            Verbalization = verbalization ?? name.Substring(name.LastIndexOf('.') + 1).ToLowerInvariant();
            Members = new List<BomMember>();
        }

        internal string Name { get; private set; }

        internal string Verbalization { get; private set; }

        internal List<BomMember> Members { get; private set; }
    }

    internal class BomMember
    {
        internal BomMember(BomClass owner, string name, string type, string verbalization)
        {
            Owner = owner;
            Name = name;
            Type = type;
            Verbalization = verbalization ?? name.ToLowerInvariant();
        }

        internal BomClass Owner { get; private set; }

        internal string Name { get; private set; }

        internal string Type { get; private set; }

        internal string Verbalization { get; private set; }

        internal string ValueEditor { get; set; }

        internal string[] Values { get; set; }

        internal string[] Categories { get; set; }

        internal string FullName
        {
            get { return Owner.Name + "." + Name; }
        }

        internal bool IsNumber
        {
            get
            {
                return Type == "System.Int32" || Type == "int" || Type == "System.Int64" || Type == "long"
                    || Type == "System.Decimal" || Type == "decimal" || Type == "System.Double" || Type == "double";
            }
        }

        internal bool IsDate
        {
            get { return Type == "System.DateTime" || Type == "DateTime"; }
        }

        /// <summary>
        /// The values a placeholder of this member may take: its listed values, else the standard
        /// values of the value converter published under its ValueEditor name.
        /// </summary>
        internal IList<string> StandardValues()
        {
            if (!_standardValuesRead)
            {
                _standardValues = ReadStandardValues();
                _standardValuesRead = true;
            }
            return _standardValues;
        }

        private bool _standardValuesRead;
        private IList<string> _standardValues;

        private IList<string> ReadStandardValues()
        {
            if (Values.Length > 0)
            {
                return Values;
            }
            if (ValueEditor != null)
            {
                try
                {
                    TypeConverter converter = new ILOG.Rules.BusinessModel.Value.ValueEditorProvider(ILOG.Rules.BusinessModel.Value.RuleExtensionContext.Web)
                        .GetValueEditor(ValueEditor, false) as TypeConverter;
                    if (converter != null && converter.GetStandardValuesSupported())
                    {
                        return converter.GetStandardValues().Cast<object>().Select(v => converter.ConvertToString(v)).ToList();
                    }
                }
                catch (Exception e)
                {
                    // A converter whose data source cannot be reached offers no values.
                    System.Diagnostics.Trace.TraceWarning("Values of {0} not available: {1}", ValueEditor, e.Message);
                }
            }
            return null;
        }
    }
}

namespace ILOG.Rules.BusinessModel.Value
{
    /// <summary>
    /// Where the rule extensions are used; the web editors use Web.
    /// </summary>
    public sealed class RuleExtensionContext
    {
        public static readonly RuleExtensionContext Web = new RuleExtensionContext("Web");

        private RuleExtensionContext(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// Finds the rule extensions (classes marked RuleExtension) of the loaded assemblies by name.
    /// </summary>
    public class ValueEditorProvider
    {
        private readonly RuleExtensionContext _context;

        public ValueEditorProvider(RuleExtensionContext context)
        {
            _context = context;
        }

        public RuleExtensionContext Context
        {
            get { return _context; }
        }

        /// <summary>
        /// A new instance of the extension published under that name, or null when none is. With
        /// throwOnError, a missing extension throws instead.
        /// </summary>
        public object GetValueEditor(string name, bool throwOnError)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                foreach (Type type in types)
                {
                    RuleExtensionAttribute extension = (RuleExtensionAttribute)System.Attribute.GetCustomAttribute(type, typeof(RuleExtensionAttribute), false);
                    if (extension != null && extension.Name == name && !type.IsAbstract)
                    {
                        return Activator.CreateInstance(type);
                    }
                }
            }
            if (throwOnError)
            {
                throw new ArgumentException("No rule extension named " + name, "name");
            }
            return null;
        }
    }
}

namespace ILOG.Rules.Vocabulary.Model
{
    using ILOG.Rules.BusinessModel;

    /// <summary>
    /// A sentence of the vocabulary: a member of the business object model and its phrase.
    /// </summary>
    public class IlrFactType
    {
        internal IlrFactType(BomMember member)
        {
            Member = member;
        }

        internal BomMember Member { get; private set; }

        public string GetText()
        {
            return "the " + Member.Verbalization + " of " + Member.Owner.Verbalization;
        }
    }

    public class IlrVocabulary
    {
        private readonly BomModel _bom;

        internal IlrVocabulary(BomModel bom)
        {
            _bom = bom;
        }

        /// <summary>
        /// The fact type of the member "Class.Member", or null.
        /// </summary>
        public IlrFactType GetFactType(string id)
        {
            if (_bom == null || id == null)
            {
                return null;
            }
            BomMember member = _bom.Classes.SelectMany(c => c.Members).FirstOrDefault(m => m.FullName == id);
            return member == null ? null : new IlrFactType(member);
        }
    }
}

namespace ILOG.Rules.Validation
{
    public enum ErrorMessageSeverity
    {
        Error,
        Warning
    }

    public class ErrorMessage
    {
        public ErrorMessageSeverity Severity { get; set; }

        public string Url { get; set; }

        public int Line { get; set; }

        public int Column { get; set; }

        public Exception Exception { get; set; }

        public string MessageText { get; set; }
    }
}
