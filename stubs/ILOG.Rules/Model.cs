// Stand-in for the ILOG rule model (ILOG.Rules.Model, ILOG.Rules.Xml): rule artifacts kept as
// XML elements of a small rule document form, with their properties as child elements in the
// properties namespace.
//
//   <Rules xmlns="http://schemas.ilog.com/Rules/7.0/RuleLanguage"
//          xmlns:p="http://schemas.ilog.com/Rules/1.1/Properties">
//     <Rule><p:Uuid>...</p:Uuid><p:Name>...</p:Name><p:Locale>es_ES</p:Locale><Body>if ... then ...;</Body></Rule>
//   </Rules>
//
// A decision table document has its DT element (DecisionTable namespace) as root, a ruleflow its
// Ruleflow element.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using ILOG.Rules.Validation;

namespace ILOG.Rules.Model
{
    public enum RuleSetParameterModes
    {
        In,
        InOut,
        Out
    }

    public class RuleSetParameter
    {
        public RuleSetParameter(string name, string type, RuleSetParameterModes mode)
        {
            Name = name;
            Type = type;
            Mode = mode;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Full name of the parameter's business type.
        /// </summary>
        public string Type { get; private set; }

        public RuleSetParameterModes Mode { get; private set; }
    }

    /// <summary>
    /// Kind of rule artifact, known by the namespace of its XML element.
    /// </summary>
    public class RuleArtifactType
    {
        internal const string PropertiesNamespace = "http://schemas.ilog.com/Rules/1.1/Properties";

        public static readonly RuleArtifactType BrlRule = new RuleArtifactType("http://schemas.ilog.com/Rules/7.0/BusinessRule", null);
        public static readonly RuleArtifactType BalRule = new RuleArtifactType("http://schemas.ilog.com/Rules/7.0/RuleLanguage", BrlRule);
        public static readonly RuleArtifactType DecisionTable = new RuleArtifactType("http://schemas.ilog.com/Rules/7.0/DecisionTable", null);
        public static readonly RuleArtifactType Ruleflow = new RuleArtifactType("http://schemas.ilog.com/Rules/7.0/Ruleflow", null);

        private static readonly RuleArtifactType[] _known = { BalRule, BrlRule, DecisionTable, Ruleflow };
        private readonly RuleArtifactType _parent;

        private RuleArtifactType(string ns, RuleArtifactType parent)
        {
            Namespace = ns;
            _parent = parent;
        }

        public string Namespace { get; private set; }

        /// <summary>
        /// The type of that namespace (older versions of the namespaces included), or null.
        /// </summary>
        public static RuleArtifactType FromKnownNamespace(string ns)
        {
            string latest = ILOG.Rules.Xml.XmlRuleUtilities2.LatestNamespace(ns);
            return _known.FirstOrDefault(t => t.Namespace == latest);
        }

        public bool IsA(RuleArtifactType type)
        {
            for (RuleArtifactType t = this; t != null; t = t._parent)
            {
                if (t == type)
                {
                    return true;
                }
            }
            return false;
        }

        public override string ToString()
        {
            return Namespace;
        }
    }

    /// <summary>
    /// The property values of a rule artifact (Uuid, Name, Locale, Author, ...), plus the
    /// extension properties declared by the extension schemas.
    /// </summary>
    public class RuleProperties
    {
        private readonly List<RulePropertyDefinition> _definitions;
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        internal RuleProperties(List<RulePropertyDefinition> definitions)
        {
            _definitions = definitions;
        }

        public object this[string name, string ns]
        {
            get
            {
                object value;
                _values.TryGetValue(ns + ":" + name, out value);
                return value;
            }
            set
            {
                _values[ns + ":" + name] = value;
            }
        }

        /// <summary>
        /// A standard property by its local name.
        /// </summary>
        public object this[string name]
        {
            get { return this[name, RuleArtifactType.PropertiesNamespace]; }
            set { this[name, RuleArtifactType.PropertiesNamespace] = value; }
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return new PropertyDescriptorCollection(_definitions.Select(d => (PropertyDescriptor)new RulePropertyDescriptor(d)).ToArray());
        }

        /// <summary>
        /// Writes every property into the element, as child elements placed before its content.
        /// </summary>
        public void Serialize(XmlElement element)
        {
            foreach (RulePropertyDefinition definition in _definitions)
            {
                Write(definition, element);
            }
        }

        /// <summary>
        /// Writes one property, named "namespace:name".
        /// </summary>
        public void Serialize(string fullName, XmlElement element)
        {
            RulePropertyDefinition definition = _definitions.FirstOrDefault(d => d.FullName == fullName);
            if (definition != null)
            {
                Write(definition, element);
            }
        }

        public void Deserialize(XmlElement element)
        {
            foreach (RulePropertyDefinition definition in _definitions)
            {
                XmlElement child = Find(element, definition);
                _values[definition.FullName] = child == null ? null : definition.Parse(child.InnerText);
            }
        }

        private static XmlElement Find(XmlElement element, RulePropertyDefinition definition)
        {
            foreach (XmlNode node in element.ChildNodes)
            {
                if (node is XmlElement && node.LocalName == definition.Name && node.NamespaceURI == definition.Namespace)
                {
                    return (XmlElement)node;
                }
            }
            return null;
        }

        private void Write(RulePropertyDefinition definition, XmlElement element)
        {
            object value;
            _values.TryGetValue(definition.FullName, out value);
            XmlElement child = Find(element, definition);
            if (value == null || (value is string && ((string)value).Length == 0))
            {
                if (child != null)
                {
                    element.RemoveChild(child);
                }
                return;
            }
            if (child == null)
            {
                child = element.OwnerDocument.CreateElement("p", definition.Name, definition.Namespace);
                XmlNode after = null;
                foreach (XmlNode node in element.ChildNodes)
                {
                    if (node is XmlElement && (node.NamespaceURI == RuleArtifactType.PropertiesNamespace || _definitions.Any(d => d.Namespace == node.NamespaceURI)))
                    {
                        after = node;
                    }
                }
                if (after == null)
                {
                    element.PrependChild(child);
                }
                else
                {
                    element.InsertAfter(child, after);
                }
            }
            child.InnerText = definition.Format(value);
        }
    }

    internal class RulePropertyDefinition
    {
        internal RulePropertyDefinition(string ns, string name, Type type)
        {
            Namespace = ns;
            Name = name;
            Type = type;
        }

        internal string Namespace { get; private set; }

        internal string Name { get; private set; }

        internal Type Type { get; private set; }

        internal string FullName
        {
            get { return Namespace + ":" + Name; }
        }

        internal string Format(object value)
        {
            if (value is DateTime)
            {
                return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind);
            }
            if (value is string[])
            {
                return string.Join(",", (string[])value);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        internal object Parse(string text)
        {
            if (Type == typeof(DateTime))
            {
                return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
            }
            if (Type == typeof(string[]))
            {
                return text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToArray();
            }
            return text;
        }
    }

    internal class RulePropertyDescriptor : PropertyDescriptor
    {
        private readonly RulePropertyDefinition _definition;

        internal RulePropertyDescriptor(RulePropertyDefinition definition)
            : base(definition.FullName, null)
        {
            _definition = definition;
        }

        public override Type ComponentType
        {
            get { return typeof(RuleProperties); }
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override Type PropertyType
        {
            get { return _definition.Type; }
        }

        public override bool CanResetValue(object component)
        {
            return true;
        }

        public override object GetValue(object component)
        {
            return ((RuleProperties)component)[_definition.Name, _definition.Namespace];
        }

        public override void ResetValue(object component)
        {
            SetValue(component, null);
        }

        public override void SetValue(object component, object value)
        {
            if (value is string && _definition.Type != typeof(string))
            {
                value = _definition.Parse((string)value);
            }
            ((RuleProperties)component)[_definition.Name, _definition.Namespace] = value;
        }

        public override bool ShouldSerializeValue(object component)
        {
            return GetValue(component) != null;
        }
    }

    /// <summary>
    /// Builds the property sets of the artifacts: the standard properties plus one text property
    /// per top-level element of each extension schema.
    /// </summary>
    public class RulePropertiesBuilder
    {
        private readonly List<RulePropertyDefinition> _extensions = new List<RulePropertyDefinition>();

        private RulePropertiesBuilder()
        {
        }

        public static RulePropertiesBuilder Create(XmlSchema[] extensionSchemas)
        {
            RulePropertiesBuilder builder = new RulePropertiesBuilder();
            if (extensionSchemas != null)
            {
                foreach (XmlSchema schema in extensionSchemas)
                {
                    foreach (XmlSchemaObject item in schema.Items)
                    {
                        XmlSchemaElement element = item as XmlSchemaElement;
                        if (element != null && !string.IsNullOrEmpty(element.Name))
                        {
                            builder._extensions.Add(new RulePropertyDefinition(schema.TargetNamespace ?? string.Empty, element.Name, typeof(string)));
                        }
                    }
                }
            }
            return builder;
        }

        /// <summary>
        /// The property set of an artifact of the given namespace.
        /// </summary>
        public RuleProperties CreateProperties(string artifactNamespace)
        {
            const string p = RuleArtifactType.PropertiesNamespace;
            List<RulePropertyDefinition> definitions = new List<RulePropertyDefinition>
            {
                new RulePropertyDefinition(p, "Uuid", typeof(string)),
                new RulePropertyDefinition(p, "Name", typeof(string)),
                new RulePropertyDefinition(p, "Locale", typeof(string)),
                new RulePropertyDefinition(p, "Author", typeof(string)),
                new RulePropertyDefinition(p, "LastModificationAuthor", typeof(string)),
                new RulePropertyDefinition(p, "LastModificationDate", typeof(DateTime)),
                new RulePropertyDefinition(p, "Categories", typeof(string[]))
            };
            definitions.AddRange(_extensions);
            return new RuleProperties(definitions);
        }
    }

    /// <summary>
    /// The definition a rule model is built on: its extension properties and its user profile.
    /// </summary>
    public class RuleModelDefinition
    {
        public RuleModelDefinition()
        {
            PropertiesBuilder = RulePropertiesBuilder.Create(null);
        }

        /// <summary>
        /// The profile of the model's users: "Business" or "Technical".
        /// </summary>
        public string UserProfile { get; set; }

        internal RulePropertiesBuilder PropertiesBuilder { get; private set; }

        /// <summary>
        /// Loads the extension properties of the schemas; with validate, a schema that does not
        /// compile is rejected.
        /// </summary>
        public void LoadExtensions(XmlSchema[] schemas, bool replace, bool validate)
        {
            List<XmlSchema> all = new List<XmlSchema>();
            if (!replace && _schemas != null)
            {
                all.AddRange(_schemas);
            }
            if (schemas != null)
            {
                foreach (XmlSchema schema in schemas)
                {
                    if (validate)
                    {
                        XmlSchemaSet set = new XmlSchemaSet();
                        set.Add(schema);
                        set.Compile();
                    }
                    all.Add(schema);
                }
            }
            _schemas = all.ToArray();
            PropertiesBuilder = RulePropertiesBuilder.Create(_schemas);
        }

        private XmlSchema[] _schemas;
    }

    public class RuleArtifact
    {
        public RuleArtifact(RuleArtifactType type, RuleProperties properties)
        {
            Type = type;
            Properties = properties;
        }

        public RuleArtifactType Type { get; private set; }

        public RuleProperties Properties { get; private set; }

        /// <summary>
        /// The artifact's XML element when it was imported from a document.
        /// </summary>
        public XmlElement Element { get; internal set; }

        public Guid Uuid
        {
            get
            {
                string uuid = Properties["Uuid"] as string;
                return string.IsNullOrEmpty(uuid) ? Guid.Empty : new Guid(uuid);
            }
        }
    }

    /// <summary>
    /// The artifacts of a model by id; an unknown id gives null.
    /// </summary>
    public class RuleArtifactCollection : IEnumerable<RuleArtifact>
    {
        private readonly Dictionary<Guid, RuleArtifact> _artifacts = new Dictionary<Guid, RuleArtifact>();

        public RuleArtifact this[Guid id]
        {
            get
            {
                RuleArtifact artifact;
                _artifacts.TryGetValue(id, out artifact);
                return artifact;
            }
        }

        public int Count
        {
            get { return _artifacts.Count; }
        }

        internal void Add(RuleArtifact artifact)
        {
            _artifacts[artifact.Uuid] = artifact;
        }

        public IEnumerator<RuleArtifact> GetEnumerator()
        {
            return _artifacts.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class RuleModel
    {
        private readonly RuleModelDefinition _definition;
        private readonly RuleArtifactCollection _artifacts = new RuleArtifactCollection();
        private readonly List<RuleSetParameter> _parameters = new List<RuleSetParameter>();

        public RuleModel(RuleModelDefinition definition)
        {
            _definition = definition ?? new RuleModelDefinition();
        }

        public RuleModelDefinition Definition
        {
            get { return _definition; }
        }

        public RuleArtifactCollection AllArtifacts
        {
            get { return _artifacts; }
        }

        /// <summary>
        /// The rule set parameters, which the rules use as variables.
        /// </summary>
        public List<RuleSetParameter> Parameters
        {
            get { return _parameters; }
        }

        public RuleArtifact CreateNewRuleArtifact(string artifactNamespace)
        {
            RuleArtifactType type = RuleArtifactType.FromKnownNamespace(artifactNamespace);
            if (type == null)
            {
                throw new ArgumentException("Unknown artifact namespace: " + artifactNamespace, "artifactNamespace");
            }
            return CreateNewRuleArtifact(type);
        }

        /// <summary>
        /// A new artifact with a new Uuid; it joins the model through AddRuleArtifact.
        /// </summary>
        public RuleArtifact CreateNewRuleArtifact(RuleArtifactType type)
        {
            RuleProperties properties = _definition.PropertiesBuilder.CreateProperties(type.Namespace);
            properties["Uuid"] = Guid.NewGuid().ToString();
            return new RuleArtifact(type, properties);
        }

        public void AddRuleArtifact(RuleArtifact artifact)
        {
            _artifacts.Add(artifact);
        }
    }

    /// <summary>
    /// Fills a rule model with the artifacts of a rule document.
    /// </summary>
    public class RuleModelBuilder
    {
        private readonly RuleModel _model;

        public RuleModelBuilder(RuleModel model)
        {
            _model = model;
        }

        /// <summary>
        /// Imports every artifact of the document; an artifact without Uuid is reported in errors
        /// when a list is given, and skipped.
        /// </summary>
        public void ImportArtifacts(XmlDocument document, ICollection<ErrorMessage> errors)
        {
            XmlDocument latest = ILOG.Rules.Xml.XmlRuleUtilities2.ConvertToLatestNamespaceURI(document);
            foreach (XmlElement element in ILOG.Rules.Xml.XmlRuleUtilities.SelectRuleArtifacts(latest, false))
            {
                RuleArtifactType type = RuleArtifactType.FromKnownNamespace(element.NamespaceURI);
                RuleProperties properties = _model.Definition.PropertiesBuilder.CreateProperties(type.Namespace);
                properties.Deserialize(element);
                RuleArtifact artifact = new RuleArtifact(type, properties);
                artifact.Element = element;
                if (artifact.Uuid == Guid.Empty)
                {
                    if (errors != null)
                    {
                        errors.Add(new ErrorMessage { Severity = ErrorMessageSeverity.Warning, MessageText = "Rule artifact without Uuid: " + element.LocalName });
                    }
                    continue;
                }
                _model.AddRuleArtifact(artifact);
            }
        }
    }
}

namespace ILOG.Rules.Xml
{
    using ILOG.Rules.Model;

    public static class XmlRuleUtilities
    {
        /// <summary>
        /// The artifacts of the document by Uuid.
        /// </summary>
        public static IDictionary<Guid, XmlElement> CollectRuleArtifacts(XmlDocument document)
        {
            Dictionary<Guid, XmlElement> result = new Dictionary<Guid, XmlElement>();
            foreach (XmlElement element in SelectRuleArtifacts(document, true))
            {
                result[new Guid(UuidOf(element))] = element;
            }
            return result;
        }

        /// <summary>
        /// The artifact elements of the document (rules, decision tables, ruleflows) that have a Uuid.
        /// </summary>
        public static IEnumerable<XmlElement> SelectRuleArtifacts(XmlDocument document)
        {
            return SelectRuleArtifacts(document, true);
        }

        internal static IEnumerable<XmlElement> SelectRuleArtifacts(XmlDocument document, bool withUuidOnly)
        {
            List<XmlElement> result = new List<XmlElement>();
            if (document.DocumentElement != null)
            {
                Collect(document.DocumentElement, result, withUuidOnly);
            }
            return result;
        }

        private static void Collect(XmlElement element, List<XmlElement> result, bool withUuidOnly)
        {
            RuleArtifactType type = RuleArtifactType.FromKnownNamespace(element.NamespaceURI);
            bool container = element.LocalName == "Rules" || element.LocalName == "DecisionTables";
            if (type != null && !container)
            {
                if (!withUuidOnly || !string.IsNullOrEmpty(UuidOf(element)))
                {
                    result.Add(element);
                }
                return;
            }
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child is XmlElement)
                {
                    Collect((XmlElement)child, result, withUuidOnly);
                }
            }
        }

        internal static string UuidOf(XmlElement element)
        {
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child is XmlElement && child.LocalName == "Uuid" && child.NamespaceURI == RuleArtifactType.PropertiesNamespace)
                {
                    return child.InnerText.Trim();
                }
            }
            return null;
        }

        /// <summary>
        /// The culture of the artifact's Locale property ("es_ES"), or null when it has none.
        /// </summary>
        public static CultureInfo GetRuleArtifactLocale(XmlElement element)
        {
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child is XmlElement && child.LocalName == "Locale" && child.NamespaceURI == RuleArtifactType.PropertiesNamespace
                    && child.InnerText.Trim().Length > 0)
                {
                    return new CultureInfo(child.InnerText.Trim().Replace("_", "-"));
                }
            }
            return null;
        }

        /// <summary>
        /// A new BAL rule element, in its own document, with a new Uuid, the locale and the text as
        /// its Body.
        /// </summary>
        public static XmlElement CreateRuleElement(CultureInfo culture, string text)
        {
            XmlDocument document = new XmlDocument();
            XmlElement rule = document.CreateElement("Rule", RuleArtifactType.BalRule.Namespace);
            document.AppendChild(rule);
            XmlElement uuid = document.CreateElement("p", "Uuid", RuleArtifactType.PropertiesNamespace);
            uuid.InnerText = Guid.NewGuid().ToString();
            rule.AppendChild(uuid);
            if (culture != null && culture.Name.Length > 0)
            {
                XmlElement locale = document.CreateElement("p", "Locale", RuleArtifactType.PropertiesNamespace);
                locale.InnerText = culture.Name.Replace("-", "_");
                rule.AppendChild(locale);
            }
            XmlElement body = document.CreateElement("Body", RuleArtifactType.BalRule.Namespace);
            body.InnerText = text ?? string.Empty;
            rule.AppendChild(body);
            return rule;
        }

        /// <summary>
        /// A lax schema of the properties or rule language namespace, for validating rule
        /// elements: the known elements with any content.
        /// </summary>
        public static XmlSchema GetSchema(string ns)
        {
            string body;
            if (ns == RuleArtifactType.PropertiesNamespace)
            {
                body = "<xs:element name='Uuid' type='xs:string'/><xs:element name='Name' type='xs:string'/>"
                    + "<xs:element name='Locale' type='xs:string'/><xs:element name='Author' type='xs:string'/>"
                    + "<xs:element name='LastModificationAuthor' type='xs:string'/><xs:element name='LastModificationDate' type='xs:dateTime'/>"
                    + "<xs:element name='Categories' type='xs:string'/>";
            }
            else if (RuleArtifactType.FromKnownNamespace(ns) == RuleArtifactType.BalRule)
            {
                body = "<xs:element name='Rules'><xs:complexType><xs:sequence><xs:any minOccurs='0' maxOccurs='unbounded' processContents='lax'/></xs:sequence></xs:complexType></xs:element>"
                    + "<xs:element name='Rule'><xs:complexType><xs:sequence><xs:any minOccurs='0' maxOccurs='unbounded' processContents='lax'/></xs:sequence></xs:complexType></xs:element>"
                    + "<xs:element name='Body' type='xs:string'/>";
            }
            else
            {
                throw new ArgumentException("No schema for namespace " + ns, "ns");
            }
            string text = "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' elementFormDefault='qualified' targetNamespace='" + ns + "'>" + body + "</xs:schema>";
            using (System.IO.StringReader reader = new System.IO.StringReader(text))
            {
                return XmlSchema.Read(reader, null);
            }
        }
    }

    public static class XmlRuleUtilities2
    {
        private static readonly string[] _families = { "RuleLanguage", "BusinessRule", "DecisionTable", "Ruleflow" };

        /// <summary>
        /// The 7.0 form of an artifact namespace of an older version (".../Rules/3.0/RuleLanguage");
        /// any other namespace is returned unchanged.
        /// </summary>
        internal static string LatestNamespace(string ns)
        {
            const string prefix = "http://schemas.ilog.com/Rules/";
            if (ns != null && ns.StartsWith(prefix, StringComparison.Ordinal))
            {
                string[] parts = ns.Substring(prefix.Length).Split('/');
                if (parts.Length == 2 && _families.Contains(parts[1]))
                {
                    return prefix + "7.0/" + parts[1];
                }
            }
            return ns;
        }

        /// <summary>
        /// A copy of the document whose artifact namespaces of older versions are the 7.0 ones.
        /// </summary>
        public static XmlDocument ConvertToLatestNamespaceURI(XmlDocument document)
        {
            XmlDocument result = new XmlDocument();
            result.XmlResolver = null;
            if (document.DocumentElement != null)
            {
                result.AppendChild(Copy(result, document.DocumentElement));
            }
            return result;
        }

        private static XmlNode Copy(XmlDocument target, XmlNode node)
        {
            XmlElement element = node as XmlElement;
            if (element == null)
            {
                return target.ImportNode(node, true);
            }
            XmlElement copy = target.CreateElement(element.Prefix, element.LocalName, LatestNamespace(element.NamespaceURI));
            foreach (XmlAttribute attribute in element.Attributes)
            {
                if (attribute.Prefix == "xmlns" || attribute.Name == "xmlns")
                {
                    // Namespace declarations are kept, in their latest form.
                    XmlAttribute declaration = target.CreateAttribute(attribute.Prefix, attribute.LocalName, attribute.NamespaceURI);
                    declaration.Value = LatestNamespace(attribute.Value);
                    copy.Attributes.Append(declaration);
                    continue;
                }
                copy.SetAttribute(attribute.LocalName, attribute.NamespaceURI, attribute.Value);
            }
            foreach (XmlNode child in element.ChildNodes)
            {
                copy.AppendChild(Copy(target, child));
            }
            return copy;
        }
    }
}
