using System;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using System.Xml.Schema;
using ILOG.Rules.Dt;
using ILOG.Rules.Dtx;
using ILOG.Rules.Model;
using ILOG.Rules.Xml;
using ILOG.Rules.BusinessModel;

namespace ILOG.Rules.Web.UI
{
    /// <summary>
    /// Represents a rule data source control that represents a XML file containing the published rule data from
    /// which the consuming data-bound control can retrieve data. 
    /// </summary>
    [ToolboxData("<{0}:XmlDataSource runat='server'></{0}:XmlDataSource>")]
    [ToolboxBitmap(typeof(XmlRuleDataSource), "Resources.XmlDataSource.bmp")]
    [AspNetHostingPermission(System.Security.Permissions.SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)]
    [AspNetHostingPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DefaultProperty("DocumentPath")]
    public class XmlRuleDataSource : RuleDataSource
    {
        private readonly RuleModelDefinition _modelDefinition;
        private Dictionary<string, string> _inParameters;
        private Dictionary<string, string> _outParameters;
        private Dictionary<string, string> _inOutParameters;
        private XmlSchemaSet _schemas;

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlRuleDataSource"/> class.
        /// </summary>
        public XmlRuleDataSource()
        {
            // The control starts read-only.
            ReadOnly = true;
            _modelDefinition = new RuleModelDefinition();

        }

        /// <summary>
        /// Gets or sets the path to the source XML file to use to retrieve data.
        /// </summary>
        /// <value></value>
        /// <returns>The path to the XML file used to retrieve data.</returns>
        [LocalizedCategory("Data")]
        [LocalizedDisplayName("XmlDataSource_DocumentPathDisplayName")]
        [LocalizedDescription("XmlDataSource_DocumentPathDescription")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Editor(typeof (System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string DocumentPath
        {
            get
            {
                return ViewState["XmlDocumentPath"] as string;
            }
            set
            {
                ViewState["XmlDocumentPath"] = value;
                // A new path invalidates the current selection, and the control is bound again
                // straight away.
                SelectedRuleElementID = Guid.Empty;
                DataBind();
            }
        }
        /// <summary>
        /// Opens a <see cref="System.IO.FileStream"/> on the underlying XML file; the stream is read-only
        /// when the file is read-only.
        /// </summary>
        /// <returns>A file stream, or null if no path is set.</returns>
        protected virtual Stream OpenDocument()
        {
            Stream stream = null;
            string path = ResolvePath(DocumentPath, "DocumentPath");
            if (path != null)
            {
                FileInfo file = new FileInfo(path);
                // A read-only file is opened for reading only and switches the control to
                // ReadOnly. This method never sets ReadOnly back to false.
                if (file.IsReadOnly)
                {
                    stream = new FileStream(path, FileMode.Open, FileAccess.Read);
                    ReadOnly = true;
                }
                else
                {
                    stream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite);
                }
            }
            return stream;
        }

        /// <summary>
        /// Closes a <see cref="System.IO.Stream"/> opened on the underlying XML file.
        /// </summary>
        protected virtual void CloseDocument(Stream myStream)
        {
            if (myStream != null)
            {
                myStream.Close();
            }
        }
        #region Business Model

        /// <summary>
        /// Gets or sets the path to the source XML file for the business object model.
        /// </summary>
        /// <value></value>
        /// <returns>The path to the XML file of the business object model.</returns>
        [LocalizedCategory("Data")]
        [LocalizedDisplayName("XmlDataSource_BusinessObjectModelPathDisplayName")]
        [LocalizedDescription("XmlDataSource_BusinessObjectModelPathDescription")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string BusinessObjectModelPath
        {
            get
            {
                return ViewState["BusinessObjectModelPath"] as string;
            }
            set
            {
                ViewState["BusinessObjectModelPath"] = value;
            }
        }

        /// <summary>
        /// Opens a read-only <see cref="System.IO.FileStream"/> on the underlying XML file that defines the business object model.
        /// </summary>
        /// <returns>A read-only file stream.</returns>
        protected virtual Stream OpenBusinessObjectModelDocument()
        {
            // Returns null when no path is set. Callers treat null as "no business model".
            string path = ResolvePath(BusinessObjectModelPath, "BusinessObjectModelPath");
            if (path != null)
            {
                return new FileStream(path, FileMode.Open, FileAccess.Read);
            }
            return null;
        }

        /// <summary>
        /// Closes the current business object model source <see cref="System.IO.Stream"/> on the underlying XML file.
        /// </summary>
        protected virtual void CloseBusinessObjectModelDocument(Stream myStream)
        {
            if (myStream != null)
            {
                myStream.Close();
            }
        }
        #endregion Business Model

        #region Artifacts
        /// <summary>
        /// Gets IN parameters initialization dictionary; key contains name of the parameter, value a value
        /// in text format.
        /// </summary>
        [Browsable(false)]
        public IDictionary<string, string> InParameters
        {
            get
            {
                if (_inParameters == null)
                {
                    _inParameters = new Dictionary<string, string>();
                }
                return _inParameters;
            }
        }

        /// <summary>
        /// Gets OUT parameters initialization dictionary; key contains name of the parameter, value a value
        /// in text format.
        /// </summary>
        [Browsable(false)]
        public IDictionary<string, string> OutParameters
        {
            get
            {
                if (_outParameters == null)
                {
                    _outParameters = new Dictionary<string, string>();
                }
                return _outParameters;
            }
        }

        /// <summary>
        /// Gets IN/OUT parameters initialization dictionary; key contains name of the parameter, value a value
        /// in text format.
        /// </summary>
        [Browsable(false)]
        public IDictionary<string, string> InOutParameters
        {
            get
            {
                if (_inOutParameters == null)
                {
                    _inOutParameters = new Dictionary<string, string>();
                }
                return _inOutParameters;
            }
        }
        #endregion 

        #region Schemas
        /// <summary>
        /// Gets a set of extension schemas.
        /// </summary>
        [Browsable(false)]
        public XmlSchemaSet Schemas
        {
            get
            {
                if (_schemas == null)
                {
                    _schemas = new XmlSchemaSet();
                }

                return _schemas;
            }
        }

        private XmlSchema[] ExtensionSchemas
        {
            get
            {
                // A snapshot of the schemas currently in the set.
                return Schemas.Schemas().Cast<XmlSchema>().ToArray();
            }
        }
        #endregion Schemas

        /// <summary>
        /// Loads the view state information.
        /// </summary>
        /// <param name="savedState">The saved view state object used for loading.</param>
        protected override void LoadViewState(object savedState)
        {
            if (savedState != null)
            {
                object[] stateValues = (object[])savedState;
                if (stateValues[0] != null)
                {
                    base.LoadViewState(stateValues[0]);
                }

                if (stateValues[1] != null)
                {
                    // Each dictionary is restored only when its slot was saved as non-null.
                    // Otherwise it stays as it was.
                    _inParameters = stateValues[1] as Dictionary<string, string>;
                }
                if (stateValues[2] != null)
                {
                    _inOutParameters = stateValues[2] as Dictionary<string, string>;
                }
                if (stateValues[3] != null)
                {
                    _outParameters = stateValues[3] as Dictionary<string, string>;
                }

                if (stateValues[4] != null)
                {
                    LoadSchemas(Schemas, stateValues[4] as List<string>);
                }
            }
        }

        /// <summary>
        /// Saves any view-state changes that have occurred since the last page postback.
        /// </summary>
        /// <returns>
        /// Returns the view state changes since the last page postback.
        /// </returns>
        protected override object SaveViewState()
        {
            // The slot order (base state, IN, IN/OUT, OUT, schemas) must match the indices read in
            // LoadViewState. Note that IN/OUT comes before OUT here.
            Object[] states = new object[5];
            states[0] = base.SaveViewState();
            states[1] = _inParameters;
            states[2] = _inOutParameters;
            states[3] = _outParameters;
            // An XmlSchemaSet is not stored in view state directly. Each schema is written out as
            // text and parsed again by LoadSchemas.
            states[4] = SaveSchemas();
            return states;
        }


        private void InitRuleSetParameters(RuleModel model, Dictionary<string, string> parameters, RuleSetParameterModes mode)
        {
            if (parameters != null)
            {
                foreach (KeyValuePair<string, string> entry in parameters)
                {
                    // One parameter is added to the model per entry, with the text value given in
                    // the dictionary.
                    RuleSetParameter parameter = new RuleSetParameter(entry.Key, entry.Value, mode);
                    model.Parameters.Add(parameter);
                }
            }
        }

        /// <summary>
        /// Loads the Rule Model stored in XML.
        /// </summary>
        /// <returns>A model loaded from the file associated with this XmlRuleDataSource.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override RuleModel GetRuleModelFromSource()
        {
            // Extensions must be loaded into the model definition before the model is created from
            // it.
            _modelDefinition.LoadExtensions(ExtensionSchemas, true, false);
            RuleModel model = new RuleModel(_modelDefinition);
            RuleModelBuilder builder = new RuleModelBuilder(model);
            Stream stream = null;
            try
            {
                stream = OpenDocument();
                if (stream != null)
                {
                    XmlTextReader textReader = new XmlTextReader(stream);
                    // With no resolver, external entities and DTDs named in the file are not
                    // fetched.
                    textReader.XmlResolver = null;
                    XmlDocument document = new XmlDocument();
                    document.Load(textReader);

                    builder.ImportArtifacts(document, null);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                CloseDocument(stream);
            }
            // Parameters from view state are added after the file's artifacts have been imported.
            // They are added even when the file is missing or failed to load.
            if (_inParameters != null)
            {
                InitRuleSetParameters(model, _inParameters, RuleSetParameterModes.In);
            }
            if (_inOutParameters != null)
            {
                InitRuleSetParameters(model, _inOutParameters, RuleSetParameterModes.InOut);
            }
            if (_outParameters != null)
            {
                InitRuleSetParameters(model, _outParameters, RuleSetParameterModes.Out);
            }
            return model;
        }

        /// <summary>
        /// Gets a business model from business model provider.
        /// </summary>
        /// <returns>A model loaded from the business object model file associated with this XmlRuleDataSource.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override BomModel GetBusinessModelFromSource()
        {
            BomModel model = new BomModel();
            bool ok = false;
            Stream stream = null;
            try
            {
                stream = OpenBusinessObjectModelDocument();
                if (stream != null)
                {
                    XmlTextReader textReader = new XmlTextReader(stream);
                    textReader.XmlResolver = null;
                    model.LoadModel(textReader);
                    ok = true;
                }
            }
            finally
            {
                CloseBusinessObjectModelDocument(stream);
            }

            // Null is returned when no path is set. An exception thrown while loading propagates
            // after the stream has been closed.
            if (!ok)
            {
                return null;
            }
            return model;
        }

        /// <summary>
        /// Gets an XML element stored in the XML file associated with this XmlRuleDataSource.
        /// </summary>
        /// <param name="id">The identifier of the rule element to fetch from the data source.</param>
        /// <returns>An XML element identified by the identifier and loaded from the file associated with this XmlRuleDataSource.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override XmlElement GetXmlElementFromSource(Guid id)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            Stream stream = null;
            stream = OpenDocument();
            if (stream != null)
            {
                document.Load(stream);
            }
            CloseDocument(stream);

            XmlElement artifactElement;
            // Null when no artifact in the file has this id, including when no document was
            // loaded.
            if (!XmlRuleUtilities.CollectRuleArtifacts(document).TryGetValue(id, out artifactElement))
            {
                return null;
            }
            return artifactElement;
        }

        /// <overloads>Stores an in-memory data set to XML file.</overloads>
        /// <summary>
        /// Stores the changes to data contained in <see cref="System.Data.DataView"/>.
        /// </summary>
        /// <param name="data">The <see cref="System.Data.DataView"/> that contains the data set to save.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override void Save(IEnumerable data)
        {
            if (data != null)
            {
                SaveSelect(data);
                return;
            }
            // With no data supplied, the current list is selected and saved through the callback.
            DataSourceView view = GetView(RuleElementListDataSourceViewName);
            view.Select(null, SaveSelect);
        }

        private void SaveSelect(IEnumerable data)
        {
            DataView dataView = data as DataView;
            bool changesMade = false;
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            
            Stream stream = null;
            try
            {
                stream = OpenDocument();
                if (stream == null)
                {
                    throw new ArgumentNullException("OpenDocumentStream");
                }
                document.Load(stream);
            }
            catch (ArgumentNullException)
            {
            }
            catch (XmlException)
            {
                // An empty file is treated as an empty document; a malformed one stops the save.
                if (stream.Length > 0)
                {
                    throw;
                }
            }
            finally
            {
                CloseDocument(stream);
            }

            List<Guid> inLivingIds = new List<Guid>();
                // Null when nothing was loaded. Every row is then treated as new, and nothing is
                // removed.
                IDictionary<Guid, XmlElement> artifactsCollect =
                    document.DocumentElement != null ? XmlRuleUtilities.CollectRuleArtifacts(document) : null;

            if (dataView != null)
            {
                foreach (DataRowView rowModified in dataView)
                {
                    // Each row must carry its id as a string in a form the Guid constructor
                    // accepts. Otherwise the constructor throws and the save stops.
                    Guid artifactId = new Guid((string)rowModified["Uuid"]);
                    inLivingIds.Add(artifactId);
                    XmlElement newElement = CreateXmlElement(rowModified);
                    XmlElement existarifactsCollect;
                    if (artifactsCollect != null && artifactsCollect.TryGetValue(artifactId, out existarifactsCollect))
                    {
                        // Compare the serialized XML so that only rows that really differ are
                        // rewritten and get a new modification date and author.
                        if (newElement.OuterXml != existarifactsCollect.OuterXml)
                        {
                            UpdateLastModificationDateAndAuthor(newElement);
                            XmlNode xmlNode = document.ImportNode(newElement, true);
                            existarifactsCollect.ParentNode.ReplaceChild(xmlNode, existarifactsCollect);
                            changesMade = true;
                        }
                    }
                    else
                    {
                        UpdateLastModificationDateAndAuthor(newElement);
                        // Rows with no ElementNamespace, or with a namespace that is neither a
                        // decision table nor a rule, are not added. Exceptions from the type
                        // lookup are dropped the same way.
                        string nspace = rowModified["ElementNamespace"] as string;
                        if (nspace != null)
                        {
                            try
                            {
                                RuleArtifactType artifactType = RuleArtifactType.FromKnownNamespace(nspace);
                                if (artifactType.IsA(RuleArtifactType.DecisionTable))
                                {
                                    // A decision table is only added when the document holds no
                                    // artifacts. It is appended to the document itself, so it
                                    // becomes the root element.
                                    if (artifactsCollect == null || (artifactsCollect.Count <= 0))
                                    {
                                        XmlNode xmlNode = document.ImportNode(newElement, true);
                                        document.AppendChild(xmlNode);
                                        changesMade = true;
                                    }
                                }
                                else if (artifactType.IsA(RuleArtifactType.BrlRule))
                                {
                                    // A rule needs a Rules root in the rule language namespace. It
                                    // is created when the file was empty or no path was set.
                                    if (document.DocumentElement == null)
                                    {
                                        XmlElement rootElement =
                                            document.CreateElement("Rules",
                                                                   "http://schemas.ilog.com/Rules/7.0/RuleLanguage");
                                        document.AppendChild(rootElement);
                                    }
                                    XmlNode xmlNode = document.ImportNode(newElement, true);
                                    document.DocumentElement.AppendChild(xmlNode);
                                    changesMade = true;
                                }
                            }
                            catch
                            {

                            }
                        }                    
                    }
                }
            }

            if (artifactsCollect != null)
            {
                if (artifactsCollect.Count > 0)
                {
                    foreach (Guid id in artifactsCollect.Keys)
                    {
                        // Any artifact in the file whose id is not among the rows is treated as
                        // removed and is taken out of its parent. If data is not a DataView, no id
                        // is recorded, so every collected artifact is removed.
                        if (!inLivingIds.Contains(id))
                        {
                            XmlElement tmp = artifactsCollect[id];
                            tmp.ParentNode.RemoveChild(tmp);
                            changesMade = true;
                        }
                    }
                }
            }

            if (changesMade)
            {
                // The stream used for loading was closed in the finally block above, so the file
                // is opened again for writing. A read-only file opens with FileAccess.Read, and
                // SetLength then throws.
                stream = null;
                try
                {
                    stream = OpenDocument();
                    if (stream != null)
                    {
                        // Truncate before saving. Without it, a document shorter than the old file
                        // would leave the old file's trailing bytes behind it.
                        stream.SetLength(0);
                        document.Save(stream);
                    }
                }
                finally
                {
                    CloseDocument(stream);
                }
                // The cached list no longer matches the file, so its entry is dropped. This only
                // happens when something was changed.
                InvalidateListCacheEntry();
            }
        }

        /// <summary>
        /// Updates the last modification date and author in the given XML element.
        /// </summary>
        /// <param name="element">The XML element to update.</param>
        private void UpdateLastModificationDateAndAuthor(XmlElement element)
        {
            // The property set is built against the current extension schemas, so that extension
            // properties survive the round trip through Deserialize and Serialize.
            RulePropertiesBuilder propCreator = RulePropertiesBuilder.Create(ExtensionSchemas);
            RuleProperties properties = propCreator.CreateProperties(element.NamespaceURI);
            properties.Deserialize(element);
            properties["LastModificationAuthor",
                       "http://schemas.ilog.com/Rules/1.1/Properties"] = UserName;
            properties["LastModificationDate",
                       "http://schemas.ilog.com/Rules/1.1/Properties"] = DateTime.Now;
            properties.Serialize(element);
        }

        /// <overloads>Creates a new rule element.</overloads>
        /// <summary>
        /// Creates a new rule element (rule or decision table).
        /// </summary>
        /// <param name="artifactNamespace">The namespace of the artifact.</param>
        /// <param name="elementTypeValid">Indicates whether a new element may be created in an empty document.</param>
        /// <returns>The new artifact's row.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override HybridDictionary CreateNewRuleElement(string artifactNamespace, bool elementTypeValid)
        {
            RuleArtifact artifact = null;
            RuleArtifactType artifactType = null;
            XmlElement artifactElement = null;
            string documentNamespace = string.Empty;

            int artifactsCount = 0;
            Stream stream = null;
            XmlDocument document;

            try
            {
                document = new XmlDocument();
                document.XmlResolver = null;
                stream = OpenDocument();
                document.Load(stream);
                document = XmlRuleUtilities2.ConvertToLatestNamespaceURI(document);
                documentNamespace = document.DocumentElement.NamespaceURI;
                artifactsCount = XmlRuleUtilities.SelectRuleArtifacts(document).Count();
            }
            catch (Exception)
            {
            }
            finally
            {
                CloseDocument(stream);
            }


            // The namespace is read after conversion to the latest namespace URIs, so older files
            // also match the 7.0 rule language. If loading failed, documentNamespace stays empty
            // and only the empty-document branches can apply.
            if ("http://schemas.ilog.com/Rules/7.0/RuleLanguage".Equals(documentNamespace))
            {
                artifactType = RuleArtifactType.BalRule;
            }
            else if (artifactsCount == 0 && elementTypeValid && 
                artifactNamespace == ILOG.Rules.Model.RuleArtifactType.BalRule.Namespace)
            {
                artifactType = RuleArtifactType.BalRule;
            }
            else if (artifactsCount == 0 && elementTypeValid && 
                artifactNamespace == ILOG.Rules.Model.RuleArtifactType.DecisionTable.Namespace)
            {//Element under root
                artifactType = RuleArtifactType.DecisionTable;
            }
            else
            {
                // Any other combination produces no new element.
                return null;
            }

            RuleDataSourceHelper helper = new RuleDataSourceHelper(this);
            RuleModel model = helper.GetRuleModel();

            if (model != null && artifactType != null)
            {
                if (artifactType.IsA(RuleArtifactType.BrlRule))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    // The rule is built in its own standalone document. Only the Author property
                    // is written into the element.
                    artifactElement = (XmlElement) xmlDoc.AppendChild(
                        xmlDoc.CreateElement("Rule", "http://schemas.ilog.com/Rules/7.0/RuleLanguage"));
                    artifact = model.CreateNewRuleArtifact(artifactType);
                    artifact.Properties.Deserialize(artifactElement);
                    artifact.Properties["Author", "http://schemas.ilog.com/Rules/1.1/Properties"] =
                        UserName;
                    artifact.Properties.Serialize("http://schemas.ilog.com/Rules/1.1/Properties:Author", artifactElement);
                }
                else if (artifactType.IsA(RuleArtifactType.DecisionTable))
                {
                    artifact = model.CreateNewRuleArtifact(RuleArtifactType.DecisionTable);
                    // The decision table environment needs both the business model and the rule
                    // model. The business model is null when no model path is set.
                    DTDocument newDocument = DTDocument.CreateEmptyDocument(
                        new DTEnvironment(GetBusinessModelFromSource(), GetRuleModelFromSource()));

                    DTUtilities.FillEmptyDTDocument(newDocument, 3, 2, 5);
                    artifact.Properties.Deserialize(newDocument.DocumentElement);
                    artifactElement = newDocument.DocumentElement;
                    artifact.Properties["Author", "http://schemas.ilog.com/Rules/1.1/Properties"] = UserName;
                    artifact.Properties.Serialize("http://schemas.ilog.com/Rules/1.1/Properties:Author", artifactElement);
                }
            }

            if (artifact != null)
            {
                HybridDictionary newElement = new HybridDictionary();
                RuleProperties properties = artifact.Properties;
                foreach (PropertyDescriptor p in properties.GetProperties())
                {
                    string columnName =
                        p.Name.Substring(p.Name.LastIndexOf(":") +
                                         1);
                    newElement.Add(columnName, p.GetValue(properties));
                }
                // SaveSelect reads ElementNamespace back from the row to decide how to add the new
                // element.
                newElement.Add("XmlElement", artifactElement.OuterXml);
                newElement.Add("ElementNamespace", artifactType.Namespace);
                return newElement;

            }
            return null;
        }

        /// <summary>
        /// Gets the schema set of this data source.
        /// </summary>
        /// <returns>The schema set of this data source.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        internal override XmlSchemaSet SchemaSet
        {
            get
            {
                return Schemas;
            }
        }

        /// <summary>
        /// Loads the schemas definition from text.
        /// </summary>
        /// <param name="schemas">The schema set to add the loaded schemas to.</param>
        /// <param name="schemasString">The schemas defined as text.</param>
        private void LoadSchemas(XmlSchemaSet schemas, List<string> schemasString)
        {
            foreach (string schemaStr in schemasString)
            {
                // The flag is reset for each schema, and ValidationEvent clears it. A schema that
                // reports any validation event while being read is therefore not added, and the
                // loop continues with the next one.
                loadSchemaOk = true;
                using (StringReader reader = new StringReader(schemaStr))
                {
                    XmlSchema schema = XmlSchema.Read(reader, new ValidationEventHandler(ValidationEvent));

                    if (loadSchemaOk)
                    {
                        schemas.Add(schema);
                    }
                }
            }
        }

        bool loadSchemaOk;

        void ValidationEvent(Object sender, ValidationEventArgs e)
        {
            Console.WriteLine("XmlDataSource.SchemaValidation");
            Console.WriteLine("ValidationEventArgsException {0}, severity {1} exception message:",
                              e.Exception, e.Severity);
            Console.WriteLine(e.Exception.Message);
            Console.WriteLine("ValidationEventArgsMessage: ");
            Console.WriteLine(e.Message);
            loadSchemaOk = false;
        }

        /// <summary>
        /// Saves the schemas definition to a text format.
        /// </summary>
        private object SaveSchemas()
        {
            List<string> schemasStr = new List<string>();
            foreach (XmlSchema schema in Schemas.Schemas())
            {
                StringBuilder sb = new StringBuilder();
                using (StringWriter writer = new StringWriter(sb))
                {
                    schema.Write(writer);
                    writer.Flush();

                    schemasStr.Add(sb.ToString());
                }
            }
            return schemasStr;
        }

        internal override string CreateDocumentKey()
        {
            string key;
            Stream stream = null;
            try
            {
                stream = OpenDocument();
                // The stream is closed in the finally block, even when building the key throws.
                key = CreateDocumentKeyHelper(stream);
            }
            finally
            {
                CloseDocument(stream);
            }
            return key;
        }
    }
}
