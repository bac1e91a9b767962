// Stand-in for the ILOG Rule Team Server document layer (ILOG.Rules.TeamServer,
// ILOG.Rules.TeamServer.Office2007): rule documents made of rule artifacts, the Office rule
// documents, and the drawing of ruleflows.
//
// An Office rule document is an Office Open XML package (a zip) whose rule artifacts are kept in
// its custom XML part customXml/ilogRules.xml (a <Rules> element of BAL rules for Word, a
// <DecisionTables> element of decision tables for Excel; its "language" attribute is the
// publishing language), with the business object model in customXml/ilogBom.xml and the user
// schemas in customXml/ilogSchemas.xml (<UserSchemas><UserSchema>xsd</UserSchema>...</UserSchemas>).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml;
using ILOG.Rules.BusinessModel;
using ILOG.Rules.Dtx;
using ILOG.Rules.Model;
using ILOG.Rules.Parser;

namespace ILOG.Rules.TeamServer
{
    public enum RuleArtifactContainerType
    {
        MsWord,
        MsExcel
    }

    /// <summary>
    /// Names a rule document: its directory, name and kind, and the language rules are published in.
    /// </summary>
    public class RuleArtifactContainerDescriptor
    {
        public RuleArtifactContainerDescriptor(string directory, string name, RuleArtifactContainerType type)
        {
            Directory = directory;
            Name = name;
            Type = type;
            PublishingLanguage = string.Empty;
        }

        public string Directory { get; private set; }

        public string Name { get; private set; }

        public RuleArtifactContainerType Type { get; private set; }

        /// <summary>
        /// The culture name of the rules' language ("es-ES"; empty for the invariant culture).
        /// </summary>
        public string PublishingLanguage { get; set; }
    }

    /// <summary>
    /// Names an artifact in its document.
    /// </summary>
    public class RuleArtifactDescriptor
    {
        internal RuleArtifactDescriptor(Guid uuid, RuleArtifactContainerDescriptor container)
        {
            Uuid = uuid;
            Container = container;
        }

        public Guid Uuid { get; private set; }

        public RuleArtifactContainerDescriptor Container { get; private set; }
    }

    /// <summary>
    /// A rule artifact of a document: its XML content and its properties.
    /// </summary>
    public abstract class RuleArtifact
    {
        private readonly ILOG.Rules.Model.RuleArtifact _artifact;
        private readonly RuleArtifactContainerDescriptor _container;

        protected RuleArtifact(XmlElement content, ILOG.Rules.Model.RuleArtifact artifact, RuleArtifactContainerDescriptor container)
        {
            Content = content;
            _artifact = artifact;
            _container = container;
        }

        public XmlElement Content { get; private set; }

        public RuleProperties RuleProperties
        {
            get { return _artifact.Properties; }
        }

        public Guid Uuid
        {
            get { return _artifact.Uuid; }
        }

        public RuleArtifactDescriptor Descriptor
        {
            get { return new RuleArtifactDescriptor(Uuid, _container); }
        }

        private void Update(string name, object value)
        {
            RuleProperties[name] = value;
            RuleProperties.Serialize(RuleArtifactType.PropertiesNamespace + ":" + name, Content);
        }

        public void UpdateAuthor(string author)
        {
            Update("Author", author);
        }

        public void UpdateLastModificationAuthor(string author)
        {
            Update("LastModificationAuthor", author);
        }

        public void UpdateLastModificationDate(DateTime date)
        {
            Update("LastModificationDate", date);
        }
    }

    public class BalArtifact : RuleArtifact
    {
        public BalArtifact(XmlElement content, ILOG.Rules.Model.RuleArtifact artifact, RuleArtifactContainerDescriptor container)
            : base(content, artifact, container)
        {
        }
    }

    public class DecisionTableArtifact : RuleArtifact
    {
        public DecisionTableArtifact(DTDocument document, ILOG.Rules.Model.RuleArtifact artifact, RuleArtifactContainerDescriptor container)
            : base(document.DocumentElement, artifact, container)
        {
        }
    }

    /// <summary>
    /// A document of rule artifacts.
    /// </summary>
    public abstract class RuleArtifactDocument
    {
        private readonly List<RuleArtifact> _artifacts = new List<RuleArtifact>();

        protected RuleArtifactDocument(RuleArtifactContainerDescriptor descriptor)
        {
            Descriptor = descriptor;
        }

        public RuleArtifactContainerDescriptor Descriptor { get; private set; }

        public BomModel BusinessObjectModel { get; protected set; }

        /// <summary>
        /// The user extension schemas (a UserSchemas element), or null.
        /// </summary>
        public string UserSchemasDescriptor { get; protected set; }

        public int Count
        {
            get { return _artifacts.Count; }
        }

        /// <summary>
        /// A rule model of the document's artifacts.
        /// </summary>
        public RuleModel RuleModel
        {
            get
            {
                RuleModel model = new RuleModel(new RuleModelDefinition());
                XmlDocument document = new XmlDocument();
                document.AppendChild(document.ImportNode(CreateRulesElement(string.Empty), true));
                new RuleModelBuilder(model).ImportArtifacts(document, null);
                return model;
            }
        }

        public RuleArtifact GetRuleArtifact(int index)
        {
            return _artifacts[index];
        }

        public RuleArtifact Find(Guid uuid)
        {
            return _artifacts.FirstOrDefault(a => a.Uuid == uuid);
        }

        public void AddElement(RuleArtifact artifact)
        {
            _artifacts.Add(artifact);
        }

        public void UpdateElement(RuleArtifact artifact)
        {
            int index = _artifacts.FindIndex(a => a.Uuid == artifact.Uuid);
            if (index < 0)
            {
                throw new ArgumentException("No artifact " + artifact.Uuid + " in the document", "artifact");
            }
            _artifacts[index] = artifact;
        }

        public void RemoveElement(RuleArtifactDescriptor descriptor)
        {
            _artifacts.RemoveAll(a => a.Uuid == descriptor.Uuid);
        }

        protected abstract string RulesElementName { get; }

        protected abstract string RulesNamespace { get; }

        protected abstract RuleArtifact Read(XmlElement element, ILOG.Rules.Model.RuleArtifact artifact);

        /// <summary>
        /// Reads the artifacts from the rules element of the package.
        /// </summary>
        protected void LoadArtifacts(XmlElement rules)
        {
            if (rules.HasAttribute("language"))
            {
                Descriptor.PublishingLanguage = rules.GetAttribute("language");
            }
            RuleModel model = new RuleModel(new RuleModelDefinition());
            XmlDocument document = new XmlDocument();
            document.AppendChild(document.ImportNode(rules, true));
            new RuleModelBuilder(model).ImportArtifacts(document, null);
            foreach (ILOG.Rules.Model.RuleArtifact artifact in model.AllArtifacts)
            {
                XmlDocument own = new XmlDocument();
                own.AppendChild(own.ImportNode(artifact.Element, true));
                _artifacts.Add(Read(own.DocumentElement, artifact));
            }
        }

        private XmlElement CreateRulesElement(string language)
        {
            XmlDocument document = new XmlDocument();
            XmlElement rules = document.CreateElement(RulesElementName, RulesNamespace);
            if (!string.IsNullOrEmpty(language))
            {
                rules.SetAttribute("language", language);
            }
            document.AppendChild(rules);
            foreach (RuleArtifact artifact in _artifacts)
            {
                rules.AppendChild(document.ImportNode(artifact.Content, true));
            }
            return rules;
        }

        /// <summary>
        /// Writes to output the package read from original with the document's artifacts in its
        /// rules part, published in the culture.
        /// </summary>
        public void Save(Stream original, Stream output, CultureInfo culture)
        {
            using (ZipArchive source = new ZipArchive(original, ZipArchiveMode.Read, true))
            using (ZipArchive target = new ZipArchive(output, ZipArchiveMode.Create, true))
            {
                foreach (ZipArchiveEntry entry in source.Entries)
                {
                    if (entry.FullName == OfficePackage.RulesPart || (entry.FullName == OfficePackage.BomPart && KeepsOwnBom))
                    {
                        continue;
                    }
                    using (Stream from = entry.Open())
                    using (Stream to = target.CreateEntry(entry.FullName).Open())
                    {
                        from.CopyTo(to);
                    }
                }
                WriteParts(target, culture == null ? string.Empty : culture.Name);
            }
        }

        protected virtual bool KeepsOwnBom
        {
            get { return false; }
        }

        protected virtual void WriteParts(ZipArchive target, string language)
        {
            using (Stream to = target.CreateEntry(OfficePackage.RulesPart).Open())
            using (XmlWriter writer = XmlWriter.Create(to, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true }))
            {
                CreateRulesElement(language).OwnerDocument.Save(writer);
            }
        }
    }

    internal static class OfficePackage
    {
        internal const string RulesPart = "customXml/ilogRules.xml";
        internal const string BomPart = "customXml/ilogBom.xml";
        internal const string SchemasPart = "customXml/ilogSchemas.xml";

        /// <summary>
        /// True when the stream is a zip package with that main part.
        /// </summary>
        internal static bool HasPart(Stream stream, string mainPart)
        {
            try
            {
                using (ZipArchive archive = new ZipArchive(stream, ZipArchiveMode.Read, true))
                {
                    return archive.GetEntry(mainPart) != null;
                }
            }
            catch (InvalidDataException)
            {
                return false;
            }
        }

        internal static string ReadText(ZipArchive archive, string part)
        {
            ZipArchiveEntry entry = archive.GetEntry(part);
            if (entry == null)
            {
                return null;
            }
            using (StreamReader reader = new StreamReader(entry.Open()))
            {
                return reader.ReadToEnd();
            }
        }
    }

    public static class RuleFlowUtilities
    {
        private const int TaskWidth = 140;
        private const int TaskHeight = 44;

        /// <summary>
        /// Draws a ruleflow: its tasks as labelled boxes in columns by their distance from the
        /// first tasks, the transitions as arrows with their guards. A task lists how many of its
        /// rules the rule model has; a guard the parser cannot read is drawn in red.
        /// </summary>
        /// <remarks>
        /// The ruleflow element holds Task elements (Id, Name, Rules: rule Uuids separated by
        /// blanks) and Transition elements (From, To, Guard: a BAL condition).
        /// </remarks>
        public static Image GetRuleFlowImage(XmlElement ruleflow, int marginX, int marginY, RuleModel ruleModel, RuleParser parser)
        {
            List<XmlElement> tasks = ruleflow.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "Task").ToList();
            List<XmlElement> transitions = ruleflow.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "Transition").ToList();
            Dictionary<string, int> level = tasks.ToDictionary(t => t.GetAttribute("Id"), t => 0);
            for (int pass = 0; pass < tasks.Count; pass++)
            {
                foreach (XmlElement transition in transitions)
                {
                    string from = transition.GetAttribute("From");
                    string to = transition.GetAttribute("To");
                    if (level.ContainsKey(from) && level.ContainsKey(to) && level[to] < level[from] + 1 && level[from] + 1 < tasks.Count)
                    {
                        level[to] = level[from] + 1;
                    }
                }
            }
            // The gap between columns fits the widest guard.
            int gap = 50;
            using (Bitmap probe = new Bitmap(1, 1))
            using (Graphics measure = Graphics.FromImage(probe))
            using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
            {
                foreach (XmlElement transition in transitions)
                {
                    gap = Math.Max(gap, (int)measure.MeasureString(transition.GetAttribute("Guard"), font).Width + 20);
                }
            }
            Dictionary<string, Rectangle> boxes = new Dictionary<string, Rectangle>();
            Dictionary<int, int> rows = new Dictionary<int, int>();
            foreach (XmlElement task in tasks)
            {
                int column = level[task.GetAttribute("Id")];
                int row;
                rows.TryGetValue(column, out row);
                rows[column] = row + 1;
                boxes[task.GetAttribute("Id")] = new Rectangle(marginX + column * (TaskWidth + gap), marginY + row * (TaskHeight + 50), TaskWidth, TaskHeight);
            }
            int width = boxes.Count == 0 ? 2 * marginX + TaskWidth : boxes.Values.Max(b => b.Right) + marginX;
            int height = boxes.Count == 0 ? 2 * marginY + TaskHeight : boxes.Values.Max(b => b.Bottom) + marginY;
            Bitmap image = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(image))
            using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
            using (Pen line = new Pen(Color.DimGray, 1.5f))
            using (StringFormat centered = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.Clear(Color.White);
                line.CustomEndCap = new AdjustableArrowCap(4, 5);
                ILOG.Rules.Brl.BalVocabulary vocabulary = null;
                foreach (XmlElement transition in transitions)
                {
                    Rectangle from;
                    Rectangle to;
                    if (!boxes.TryGetValue(transition.GetAttribute("From"), out from) || !boxes.TryGetValue(transition.GetAttribute("To"), out to))
                    {
                        continue;
                    }
                    Point start = new Point(from.Right, from.Top + from.Height / 2);
                    Point end = new Point(to.Left, to.Top + to.Height / 2);
                    if (to.Left <= from.Left)
                    {
                        start = new Point(from.Left + from.Width / 2, from.Bottom);
                        end = new Point(to.Left + to.Width / 2, to.Top);
                    }
                    graphics.DrawLine(line, start, end);
                    string guard = transition.GetAttribute("Guard");
                    if (guard.Length > 0)
                    {
                        if (vocabulary == null && parser != null)
                        {
                            vocabulary = new ILOG.Rules.Brl.BalVocabulary(parser.BrlParser.GetDefinition(), parser.VariableProvider, null, true);
                        }
                        List<ILOG.Rules.Brl.IlrBRLMarker> problems = new List<ILOG.Rules.Brl.IlrBRLMarker>();
                        if (vocabulary != null)
                        {
                            ILOG.Rules.Brl.BalChecker.Check(guard, vocabulary, ILOG.Rules.Brl.BalTextKind.Condition, true, problems);
                        }
                        SizeF size = graphics.MeasureString(guard, font);
                        graphics.DrawString(guard, font, problems.Count > 0 ? Brushes.Red : Brushes.DarkGreen,
                            new PointF((start.X + end.X - size.Width) / 2f, (start.Y + end.Y) / 2f - size.Height));
                    }
                }
                foreach (XmlElement task in tasks)
                {
                    Rectangle box = boxes[task.GetAttribute("Id")];
                    graphics.FillRectangle(Brushes.LightSteelBlue, box);
                    graphics.DrawRectangle(Pens.SteelBlue, box);
                    string label = task.HasAttribute("Name") ? task.GetAttribute("Name") : task.GetAttribute("Id");
                    string[] rules = task.GetAttribute("Rules").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (rules.Length > 0)
                    {
                        int known = ruleModel == null ? 0 : rules.Count(r => { Guid id; return Guid.TryParse(r, out id) && ruleModel.AllArtifacts[id] != null; });
                        label += string.Format(CultureInfo.InvariantCulture, "\n({0}/{1} reglas)", known, rules.Length);
                    }
                    graphics.DrawString(label, font, Brushes.Black, box, centered);
                }
            }
            return image;
        }
    }
}

namespace ILOG.Rules.TeamServer.Office2007
{
    using ILOG.Rules.TeamServer;

    /// <summary>
    /// An Office rule document read from its package.
    /// </summary>
    public abstract class OfficeDocument : RuleArtifactDocument
    {
        private readonly string _bomText;

        /// <param name="loadBusinessModel">Whether the business object model of the package is read.</param>
        protected OfficeDocument(RuleArtifactContainerDescriptor descriptor, Stream stream, bool loadBusinessModel)
            : base(descriptor)
        {
            using (ZipArchive archive = new ZipArchive(stream, ZipArchiveMode.Read, true))
            {
                _bomText = loadBusinessModel ? OfficePackage.ReadText(archive, OfficePackage.BomPart) : null;
                if (_bomText != null)
                {
                    BomModel bom = new BomModel();
                    using (XmlReader reader = XmlReader.Create(new StringReader(_bomText), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }))
                    {
                        bom.LoadModel(reader);
                    }
                    BusinessObjectModel = bom;
                }
                UserSchemasDescriptor = OfficePackage.ReadText(archive, OfficePackage.SchemasPart);
                string rules = OfficePackage.ReadText(archive, OfficePackage.RulesPart);
                if (rules != null)
                {
                    XmlDocument document = new XmlDocument();
                    document.XmlResolver = null;
                    document.LoadXml(rules);
                    LoadArtifacts(document.DocumentElement);
                }
            }
        }

        /// <summary>
        /// When false, saving keeps the business object model the file has when it is saved;
        /// when true, the model read with the document is written back.
        /// </summary>
        public bool AllowBomChanges { get; set; }

        protected override bool KeepsOwnBom
        {
            get { return AllowBomChanges && _bomText != null; }
        }

        protected override void WriteParts(ZipArchive target, string language)
        {
            base.WriteParts(target, language);
            if (KeepsOwnBom)
            {
                using (StreamWriter writer = new StreamWriter(target.CreateEntry(OfficePackage.BomPart).Open(), new UTF8Encoding(false)))
                {
                    writer.Write(_bomText);
                }
            }
        }

        protected CultureInfo Culture
        {
            get { return CultureInfo.GetCultureInfo(Descriptor.PublishingLanguage ?? string.Empty); }
        }
    }

    /// <summary>
    /// A Word rule document: BAL rules.
    /// </summary>
    public class WordDocument : OfficeDocument
    {
        public WordDocument(RuleArtifactContainerDescriptor descriptor, Stream stream, bool loadBusinessModel)
            : base(descriptor, stream, loadBusinessModel)
        {
        }

        public static bool IsValid(Stream stream)
        {
            return OfficePackage.HasPart(stream, "word/document.xml");
        }

        protected override string RulesElementName
        {
            get { return "Rules"; }
        }

        protected override string RulesNamespace
        {
            get { return RuleArtifactType.BalRule.Namespace; }
        }

        protected override ILOG.Rules.TeamServer.RuleArtifact Read(XmlElement element, ILOG.Rules.Model.RuleArtifact artifact)
        {
            return new BalArtifact(element, artifact, Descriptor);
        }

        /// <summary>
        /// A new empty BAL rule (not yet in the document).
        /// </summary>
        public ILOG.Rules.TeamServer.RuleArtifact NewRule
        {
            get
            {
                XmlElement element = ILOG.Rules.Xml.XmlRuleUtilities.CreateRuleElement(Culture, string.Empty);
                ILOG.Rules.Model.RuleArtifact artifact = new ILOG.Rules.Model.RuleArtifact(RuleArtifactType.BalRule,
                    new RuleModelDefinition().PropertiesBuilder.CreateProperties(RuleArtifactType.BalRule.Namespace));
                artifact.Properties.Deserialize(element);
                return new BalArtifact(element, artifact, Descriptor);
            }
        }
    }

    /// <summary>
    /// An Excel rule document: decision tables.
    /// </summary>
    public class ExcelDocument : OfficeDocument
    {
        public ExcelDocument(RuleArtifactContainerDescriptor descriptor, Stream stream, bool loadBusinessModel)
            : base(descriptor, stream, loadBusinessModel)
        {
        }

        public static bool IsValid(Stream stream)
        {
            return OfficePackage.HasPart(stream, "xl/workbook.xml");
        }

        protected override string RulesElementName
        {
            get { return "DecisionTables"; }
        }

        protected override string RulesNamespace
        {
            get { return RuleArtifactType.DecisionTable.Namespace; }
        }

        protected override ILOG.Rules.TeamServer.RuleArtifact Read(XmlElement element, ILOG.Rules.Model.RuleArtifact artifact)
        {
            DTDocument document = new DTDocument(new DTEnvironment(BusinessObjectModel, RuleModel));
            document.LoadXml(element.OuterXml);
            return new DecisionTableArtifact(document, artifact, Descriptor);
        }

        /// <summary>
        /// A new decision table (not yet in the document) with one condition, one action and one row.
        /// </summary>
        public ILOG.Rules.TeamServer.RuleArtifact NewDecisionTable
        {
            get
            {
                DTEnvironment environment = new DTEnvironment(BusinessObjectModel, RuleModel);
                DTDocument document = DTDocument.CreateEmptyDocument(environment);
                DTUtilities.FillEmptyDTDocument(document, 1, 1, 1);
                ILOG.Rules.Model.RuleArtifact artifact = new ILOG.Rules.Model.RuleArtifact(RuleArtifactType.DecisionTable,
                    new RuleModelDefinition().PropertiesBuilder.CreateProperties(RuleArtifactType.DecisionTable.Namespace));
                artifact.Properties.Deserialize(document.DocumentElement);
                return new DecisionTableArtifact(document, artifact, Descriptor);
            }
        }
    }
}
