/*
 * Web data-source control that loads a Word or Excel rule document from a file path, hands its
 * rule model, business model, artifacts and user schemas to the RuleDataSource base, and writes
 * edits back to the file. The private Document property loads the document lazily. It tries the
 * field first, then the cache, then the file, where it checks for Word before Excel, and it
 * records which artifact namespace new rules get. SaveSelect compares the edited rows with the
 * loaded document, updating, adding and removing artifacts. It then rewrites the file from an
 * in-memory copy, raising Saving and Saved, and drops the loaded document and cached views. Every
 * file access pairs OpenDocument with CloseDocument, and setting DocumentPath or calling DataBind
 * discards the loaded document.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Globalization;
using System.Runtime.CompilerServices;
using ILOG.Rules;
using ILOG.Rules.Model;
using ILOG.Rules.Parser;
using ILOG.Rules.TeamServer;
using ILOG.Rules.TeamServer.Office2007;
using ILOG.Rules.Xml;
using System.Drawing;
using ILOG.Rules.Validation;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Web.UI.Design;
using ILOG.Rules.BusinessModel;
using ILOG.Rules.Dtx;
using ILOG.Rules.Dt;
using System.Xml;
using System.Xml.Schema;
using System.Reflection;
using System.Security.Permissions;
using RuleArtifact = ILOG.Rules.TeamServer.RuleArtifact;

namespace ILOG.Rules.Web.UI
{
	/// <summary>
    /// The OfficeDataSource control reads the Excel or Word document named by DocumentPath. It manipulates BAL rules and DecisionTable artifacts. 
    /// It does not support other artifacts or Ruleflow artifacts.
	/// </summary>
	[
	ToolboxBitmap(typeof(ILOG.Rules.Web.UI.OfficeDataSource), "Resources.OfficeDataSource.bmp"),
	DefaultProperty("DocumentPath"),
	ToolboxData("<{0}:OfficeDataSource runat='server'></{0}:OfficeDataSource>"),
    AspNetHostingPermission(SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal),
    AspNetHostingPermission(SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)
	]
	public class OfficeDataSource : RuleDataSource
	{

        /// <summary>
        /// Default constructor.
        /// </summary>
        public OfficeDataSource()
            : base()
        {
            // The control starts out read-only; within this class ReadOnly is only ever set to
            // true.
            ReadOnly = true;
        }

        /// <summary>
        /// CloseDocument deletes this file after closing a stream. The field is cleared only when
        /// the delete succeeds, so a failed delete is tried again on the next close.
        /// </summary>
        private string _tempFileNameToDelete;
        /// <summary>
        /// Backing delegates for the Saving and Saved events; SaveSelect raises them around the
        /// file rewrite.
        /// </summary>
        private EventHandler saving;
        private EventHandler saved;
        /// <summary>
        /// Replaced with a new list at the start of every ValidateBlxDocument call and filled by
        /// HandleValidationEvent.
        /// </summary>
        private List<ErrorMessage> _schemaValidationErrors;
        /// <summary>
        /// Set by the Document getter from the loaded document's type: the BAL rule namespace for
        /// Word and the decision-table namespace for Excel. CreateNewRuleElement reads it to decide
        /// which kind of artifact to create.
        /// </summary>
        private string _newArtifactNamespace;

        /// <summary>
        /// Open the document for editing.
        /// </summary>
        /// <returns>The file stream for the document</returns>
        protected virtual Stream OpenDocument()
        {
            FileStream stream = null;
            // When the path resolves to null, no stream is opened and null is returned, so every
            // caller has to cope with a null stream.
            String docPath = OfficeDataSource.ResolvePath(DocumentPath, "DocumentPath");
            if (docPath != null)
            {
                FileInfo fileInfo = new FileInfo(docPath);
                // A read-only file is opened for reading only and the control is marked ReadOnly.
                // A writable file gets a read-write stream, which SaveSelect later truncates and
                // rewrites.
                if (fileInfo.IsReadOnly)
                {
                    stream = new FileStream(docPath, FileMode.Open, FileAccess.Read);
                    ReadOnly = true;
                }
                else
                {
                    // FileMode.Open throws when the file does not exist; the Document getter
                    // catches that, while SaveSelect and CreateDocumentKey let it propagate.
                    stream = new FileStream(docPath, FileMode.Open, FileAccess.ReadWrite);
                }
            }
            return stream;
        }

        /// <summary>
        /// Close the specified document.
        /// </summary>
        /// <param name="myStream">The stream for the document to close.</param>
        protected virtual void CloseDocument(Stream myStream)
        {
            // Accepts a null stream, so callers can call it from finally blocks even when
            // OpenDocument returned null or threw.
            if (myStream != null)
            {
                myStream.Close();
            }

            if (String.IsNullOrEmpty(_tempFileNameToDelete) == false)
            {
                // A failed delete is ignored and the field keeps its value, so closing the stream
                // never fails because of the temporary file.
                try
                {
                    System.IO.File.Delete(_tempFileNameToDelete);
                    _tempFileNameToDelete = null;
                }
                catch
                {
                }
            }
        }      
        
        /// <summary>
        /// Occurs when the <see cref="OfficeDataSource"/> document is about to be saved.
        /// </summary>
        [Browsable(false)]
        public event EventHandler Saving
        {
            // Synchronized instance accessors lock on this object, so concurrent subscribe and
            // unsubscribe calls cannot lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                saving += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                saving -= value;
            }
        }

        /// <summary>
        /// Occurs when the <see cref="OfficeDataSource"/> document has been saved.
        /// </summary>
        [Browsable(false)]
        public event EventHandler Saved
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                saved += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                saved -= value;
            }
        }

        /// <summary>
        /// Raises the <see cref="Saved"/> event.
        /// </summary>
        /// <param name="eventArgs">An object that contains the event data.</param>
        protected virtual void OnSaved(EventArgs eventArgs)
        {
            // SaveSelect calls this only after the new content has been flushed to the file.
            if (saved != null)
            {
                saved(this, eventArgs);
            }
        }

        /// <summary>
        /// Raises the <see cref="Saving"/> event.
        /// </summary>
        /// <param name="eventArgs">An object that contains the event data.</param>
        protected virtual void OnSaving(EventArgs eventArgs)
        {
            // SaveSelect calls this before the file is reopened and truncated, so handlers still
            // see the old file content.
            if (saving != null)
            {
                saving(this, eventArgs);
            }
        }

		/// <summary>
		/// Name of the Excel or Word document. The file should have read-write access.
		/// </summary>
		[
		LocalizedCategory("Data"),
        Editor(typeof(FileNameEditor),typeof(UITypeEditor)),
		LocalizedDescription("OfficeDataSource_DocumentPathDescription"),
		EditorBrowsable(EditorBrowsableState.Always),
		Browsable(true),
		LocalizedDisplayName("OfficeDataSource_DocumentPathDisplayName")
		]
		public string DocumentPath
		{
			get
			{
				// Kept in ViewState so that the path survives postbacks.
				return (string)ViewState["documentPath"];
			}

			set
			{
				ViewState["documentPath"] = value;
				// Changing the path clears the selection and the loaded document, so the next
				// Document access reads the new file. DataBind then also invalidates the cache
				// entry.
				SelectedRuleElementID = Guid.Empty;
                document = null;
				DataBind();
			}
		}        
                
        private RuleArtifactDocument document;
        /// <summary>
        /// Fixed name and directory given to the container descriptor of every loaded document;
        /// they are not taken from DocumentPath.
        /// </summary>
        private string documentName = "MyName";
        private string documentDirectory = "MyDirectory";
        /// <summary>
        /// Resolves the document in a fixed order: the field, then the cache when EnableCaching is
        /// on, then the file. Whichever source supplies it, _newArtifactNamespace is set again from
        /// the document type, so it always matches the document returned.
        /// </summary>
        private RuleArtifactDocument Document
        {
            get
            {
                if (document != null)
                {
                    if (document is WordDocument)
                    {
                        _newArtifactNamespace = RuleArtifactType.BalRule.Namespace;
                    }
                    else if (document is ExcelDocument)
                    {
                        _newArtifactNamespace = RuleArtifactType.DecisionTable.Namespace;
                    }
                    return document;
                }
                // On a cache hit the field is filled too, so later accesses in the same request
                // skip the cache lookup.
                if (EnableCaching)
                {
                    document = LoadDataFromCache("Document")
                     as RuleArtifactDocument;
                    if (document != null)
                    {
                        if (document is WordDocument)
                        {
                            _newArtifactNamespace = RuleArtifactType.BalRule.Namespace;
                        }
                        else if (document is ExcelDocument)
                        {
                            _newArtifactNamespace = RuleArtifactType.DecisionTable.Namespace;
                        }
                        return document;
                    }
                }
                if (document != null)
                {
                    if (document is WordDocument)
                    {
                        _newArtifactNamespace = RuleArtifactType.BalRule.Namespace;
                    }
                    else if (document is ExcelDocument)
                    {
                        _newArtifactNamespace = RuleArtifactType.DecisionTable.Namespace;
                    }
                    return document;
                }
                if (document == null)
                {
                    Stream stream = null;
                    try
                    {
                        stream = OpenDocument();
                        if (stream != null)
                        {
                            // The stream is rewound before each format check and before
                            // construction, so every reader starts at byte 0 however far the
                            // previous one read.
                            stream.Seek(0, SeekOrigin.Begin);
                            // Word is tried first and Excel only when the Word check fails. A file
                            // that is neither leaves document null, and null is returned.
                            if (WordDocument.IsValid(stream))
                            {
                                stream.Seek(0, SeekOrigin.Begin);
                                RuleArtifactContainerDescriptor descriptor =
                                    new RuleArtifactContainerDescriptor(documentDirectory, documentName, RuleArtifactContainerType.MsWord);
                                // The descriptor marks the container type to match the format that
                                // was detected.
                                document = new WordDocument(descriptor, stream, true);
                                ((OfficeDocument)document).AllowBomChanges = false;
                                _newArtifactNamespace = RuleArtifactType.BalRule.Namespace;
                            }
                            else
                            {
                                stream.Seek(0, SeekOrigin.Begin);
                                if (ExcelDocument.IsValid(stream))
                                {
                                    stream.Seek(0, SeekOrigin.Begin);
                                    RuleArtifactContainerDescriptor descriptor =
                              new RuleArtifactContainerDescriptor(documentDirectory, documentName, RuleArtifactContainerType.MsExcel);
                                    document = new ExcelDocument(descriptor, stream, true);
                                    ((OfficeDocument)document).AllowBomChanges = false;
                                    _newArtifactNamespace = RuleArtifactType.DecisionTable.Namespace;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        CloseDocument(stream);
                    }
                }
                // Only a successfully loaded document is cached; a null result is tried again from
                // the file on the next access.
                if (EnableCaching && document != null)
                {
                    SaveDataToCache("Document", document);
                }
                return document;
            }
        }

        /// <summary>
        /// Create a new rule element to add to the DataSource.
        /// </summary>
        /// <param name="artifactNamespace">the namespace of the new artifact</param>
        /// <param name="elementTypeValid">Is the artifactNamespace valid?</param>
        /// <returns>A HybridDictionary containing the rule element definition.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override HybridDictionary CreateNewRuleElement(string artifactNamespace, bool elementTypeValid)
        {
            RuleArtifact newRule = null;
            // Reading Document here also sets _newArtifactNamespace, which the next lines depend
            // on. The namespace and validity arguments passed in do not choose the kind of
            // artifact.
            RuleArtifactDocument doc = this.Document;
            if (doc == null) return null;
            RuleElementType ruleElementType = RuleElementType.SubType;
            RuleArtifactType artifactType = RuleArtifactType.FromKnownNamespace(_newArtifactNamespace);
            // Word documents produce business-language rules and Excel documents decision tables.
            // If the document's class does not match the branch taken, newRule stays null and the
            // method returns null.
            if(artifactType.IsA(RuleArtifactType.BrlRule))
            {
                WordDocument wordDocument = Document as WordDocument;
                if (wordDocument != null)
                {
                    newRule = wordDocument.NewRule;
                    ruleElementType = RuleElementType.BusinessLanguage;
                    newRule.UpdateAuthor(this.UserName);
                }

            }
            else if(artifactType.IsA(RuleArtifactType.DecisionTable))
            {
                ExcelDocument excelDocument = Document as ExcelDocument;
                if (excelDocument != null)
                {
                    ruleElementType = RuleElementType.DecisionTable;
                    newRule =  excelDocument.NewDecisionTable;
                    newRule.UpdateAuthor((this.UserName));
                }
            }
            if (newRule != null)
            {
                HybridDictionary result = new HybridDictionary();
                RuleProperties properties = newRule.RuleProperties;
                foreach (PropertyDescriptor key in properties.GetProperties())
                {
                    // Keeps only the text after the last colon of each property name. For example,
                    // "ns:Author" becomes "Author", and a name with no colon is kept whole because
                    // LastIndexOf returns -1 and -1 + 1 is 0. Two properties with the same suffix
                    // would make Add throw ArgumentException.
                    string realKey = key.Name.Substring(key.Name.LastIndexOf(":")+1);
                    result.Add(realKey, key.GetValue(properties));
                }
                XmlElement element = (XmlElement)newRule.Content;

                // The properties are serialized into the content element first; only then is the
                // content's outer XML taken for the XmlElement entry.
                properties.Serialize(element);

                result.Add("XmlElement", newRule.Content.OuterXml);

                // These fixed keys share the dictionary with the property keys, so a property
                // whose stripped name matched one of them would make Add throw.
                result.Add("ElementNamespace", _newArtifactNamespace);
                result.Add("ElementType", ruleElementType);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Get an instance of a model (rule model) that is included in the DataSource.
        /// If the DataSource does not enclose any instance of the requested object, this 
        /// method returns null.
        /// </summary>
        /// <returns>An instance of a model (rule model) or null.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override RuleModel GetRuleModelFromSource()
        {
            RuleArtifactDocument doc = this.Document;
            if (doc != null)
                return doc.RuleModel;
            return null;
        }

        /// <summary>
        /// Get an instance of a model (business model) that is included in the DataSource.
        /// If the DataSource does not enclose any instance of the requested object, this 
        /// method returns null.
        /// </summary>
        /// <returns>An instance of a model (business model) or null.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override BomModel GetBusinessModelFromSource()
        {
            RuleArtifactDocument doc = this.Document;
            if (doc == null)
                return null;
            return doc.BusinessObjectModel;
        }

        /// <summary>
        /// The XmlElement which is under this RuleDataSource
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override XmlElement GetXmlElementFromSource(Guid id)
        {
            RuleArtifactDocument doc = this.Document;
            // Guid.Empty means nothing is selected and gives null, as do a missing document and an
            // id that the document does not contain.
            if (id != Guid.Empty && doc != null)
            {
                RuleArtifact artifact = doc.Find(id);
                if (artifact == null)
                    return null;
                return artifact.Content;
            }
            return null;
        }

        /// <summary>
        /// If the specified data is null, get the data on input to save.
        /// Else, if the specified data is set with values retrieved by a call to 
        /// the Select method, save the data specified.
        /// </summary>
        /// <param name="data">An IEnumerable instance or null</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override void Save(IEnumerable data)
        {
            if (data != null)
            {
                SaveSelect(data);
            }
            else
            {
                // This triggers the SaveSelect function, passing to it the data from
                // the input
                DataSourceView view = this.GetView(RuleElementListDataSourceViewName);
                // The view's select callback hands the current rows to SaveSelect, so both
                // branches end in the same save path.
                view.Select(null, delegate(IEnumerable selectData)
                {
                    SaveSelect(selectData);
                });
            }
        }

        /// <summary>
        /// Save the specified data. The DataSource applies the changes and saves the document.
        /// </summary>
        /// <param name="data">An IEnumerable instance.</param>
        private void SaveSelect(IEnumerable data)
        {
            // Only a DataView is handled; any other enumerable, or null, leaves the document and
            // the file untouched.
            DataView view = data as DataView;
            List<Guid> idList = new List<Guid>();
            bool documentIsModified = false;
            if (view != null)
            {
                if (EnableCaching)
                {
                    // The edited view is cached before the changes are applied, so the cached list
                    // reflects the edits even if writing the file fails later.
                    SaveDataToCache(RuleElementListDataSourceViewName, view);
                }

                foreach (DataRowView row in view)
                {
                    // Each row must carry its Uuid as a GUID string; a malformed value makes the
                    // Guid constructor throw. Every id is recorded, even for rows that are skipped
                    // below, so that the removal pass keeps their artifacts.
                    Guid guid = new Guid((String)row["Uuid"]);
                    idList.Add(guid);                    
                    XmlElement element = CreateXmlElement(row);
                    String elementNamespace = (String)row["ElementNamespace"];
                    RuleArtifactType type = RuleArtifactType.FromKnownNamespace(elementNamespace);
                    RuleProperties properties = CreateProperties(row);
                    if (elementNamespace != null)
                    {

                        type = RuleArtifactType.FromKnownNamespace(elementNamespace);
                        ILOG.Rules.Model.RuleArtifact newArtifact = new ILOG.Rules.Model.RuleArtifact(type, properties);
                        RuleArtifact newArtifactContainer = null;
                        // A BAL rule wraps the row's XML element directly. A decision table is
                        // first parsed into a DTDocument, using the business and rule models of
                        // the loaded document.
                        if (type.IsA(RuleArtifactType.BrlRule))
                        {
                            newArtifactContainer = new BalArtifact(element, newArtifact, Document.Descriptor);
                        }
                        else if (type.IsA(RuleArtifactType.DecisionTable))
                        {
                            BomModel bomModel = GetBusinessModelFromSource();
                            RuleModel ruleModel = GetRuleModelFromSource();
                            DTEnvironment env = new DTEnvironment(bomModel, ruleModel);
                            DTDocument dtDocument = new DTDocument(env);
                            dtDocument.LoadXml(element.OuterXml);
                            newArtifactContainer = new DecisionTableArtifact(dtDocument, newArtifact, Document.Descriptor);
                        }
                        // Ruleflow artifacts and types matching neither branch are never added or
                        // updated.
                        if (!type.IsA(RuleArtifactType.Ruleflow) && newArtifactContainer != null)
                        {
                            RuleArtifact oldArtifactContainer = Document.Find(guid);
                            if (oldArtifactContainer != null)
                            {
                                string newContainerString = element.OuterXml;
                                string oldContainerString = oldArtifactContainer.Content.OuterXml;
                                // The comparison is an exact string match of the outer XML, so any
                                // textual difference, including whitespace or attribute order,
                                // counts as a change. Unchanged rows keep their author and date.
                                if (!newContainerString.Equals(oldContainerString))
                                {
                                    newArtifactContainer.UpdateLastModificationAuthor(this.UserName);
                                    newArtifactContainer.UpdateLastModificationDate(DateTime.Now);
                                    // Uses the field rather than the property; it is non-null here
                                    // because Document was already read earlier in the same
                                    // iteration.
                                    document.UpdateElement(newArtifactContainer);
                                    documentIsModified = true;
                                }
                            }
                            else
                            {
                                newArtifactContainer.UpdateLastModificationAuthor(this.UserName);
                                newArtifactContainer.UpdateLastModificationDate(DateTime.Now);
                                // A row whose id is not in the document becomes a new artifact,
                                // stamped with the current user and time.
                                document.AddElement(newArtifactContainer);
                                documentIsModified = true;
                            }
                        }
                    }
                }
                // Every artifact whose Uuid appeared in no row is removed. For example, a document
                // holding A, B and C saved with rows A and C loses B, and an empty view removes
                // every artifact. The ids are collected first and removed afterwards, so the index
                // loop runs over an unchanged document.
                List<Guid> removelist = new List<Guid>();
                if (Document != null)
                {
                    for (int i = 0; i < Document.Count; i++)
                    {
                        RuleArtifact artifact = Document.GetRuleArtifact(i);
                        if (!idList.Contains(artifact.Uuid))
                        {
                            removelist.Add(artifact.Uuid);
                        }
                    }
                }
                foreach (Guid removeGuid in removelist)
                {
                    RuleArtifact artifact = Document.Find(removeGuid);
                    Document.RemoveElement(artifact.Descriptor);
                    documentIsModified = true;
                }
                // The file is rewritten only when something was updated, added or removed.
                if (documentIsModified)
                {
                    // The current file bytes are copied into memory before the file is truncated,
                    // and document.Save is given this copy together with the emptied file stream.
                    MemoryStream memoryStream = new MemoryStream();
                    Stream stream = null;
                    try
                    {
                        stream = OpenDocument();
                        stream.Seek(0, SeekOrigin.Begin);
                        // Reads in 64 KiB chunks until Read returns 0. For a 100,000-byte file the
                        // reads return 65,536 bytes, then 34,464, then 0. Each later read asks for
                        // at most as many bytes as the previous read returned.
                        int BUFFER_SIZE  = 65536; // 65536 bytes = 0.0625 MGo 
                        byte[] tmp = new byte[BUFFER_SIZE];
                        int size = BUFFER_SIZE;
                        size = stream.Read(tmp, 0, size);

                        while (size > 0)
                        {
                            memoryStream.Write(tmp, 0, size);
                            size = stream.Read(tmp, 0, size);
                        }
                        memoryStream.Seek(0, SeekOrigin.Begin);
                    }
                    finally
                    {
                        CloseDocument(stream);
                    }

                    try
                    {
                        if (saving != null)
                        {
                            OnSaving(EventArgs.Empty);
                        }
                        // The file is opened a second time because the first stream was closed in
                        // the finally block above. SetLength(0) ensures that no old bytes remain
                        // when the new content is shorter.
                        stream = OpenDocument();
                        stream.SetLength(0);
                        // The output culture comes from the document descriptor's publishing
                        // language.
                        document.Save(memoryStream, stream, CultureInfo.GetCultureInfo(document.Descriptor.PublishingLanguage));
                        // Saved handlers may read the file, so what was written reaches it first.
                        stream.Flush();
                        if (saved != null)
                        {
                            OnSaved(EventArgs.Empty);
                        }

                    }
                    finally
                    {
                        // The file stream is closed and the memory copy released even when Save or
                        // a handler throws.
                        CloseDocument(stream);
                        memoryStream.Close();
                    }
                    // Dropping the document makes the next access reload it from the file that was
                    // just written.
                    document = null;
                    try
                    {
                        // Both cached views are invalidated so that bound controls re-select.
                        // Failures here, and exceptions from DataSourceChanged handlers, are
                        // swallowed so they cannot undo a save that already succeeded.
                        if (Cache != null && Cache.Enabled)
                        {
                            Cache.Invalidate(CreateCacheKey(RuleElementListDataSourceViewName));
                            Cache.Invalidate(CreateCacheKey(RuleElementDataSourceViewName));
                        }
                        RaiseDataSourceChangedEvent(EventArgs.Empty);
                    }
                    catch
                    { }
                }
            }
        }

        private void ValidateBlxDocument(XmlDocument document)
        {
            // Each run starts with a fresh error list, so errors from an earlier validation are
            // discarded.
            _schemaValidationErrors = new List<ErrorMessage>();
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.Schemas.Add(XmlRuleUtilities.GetSchema("http://schemas.ilog.com/Rules/1.1/Properties"));
            settings.Schemas.Add(XmlRuleUtilities.GetSchema("http://schemas.ilog.com/Rules/3.0/RuleLanguage"));
            settings.ValidationType = ValidationType.Schema;
            settings.ValidationEventHandler += HandleValidationEvent;
            // Wraps the document's XML in a Rules root element. For example, "<Rule/>" becomes
            // "<Rules xmlns=...><Rule/></Rules>". Loading the result back through the validating
            // reader replaces the document's content with the wrapped form.
            string xmlString = "<Rules xmlns=\"http://schemas.ilog.com/Rules/7.0/RuleLanguage\">" + document.OuterXml + "</Rules>";
            StringReader fragmentReader = new StringReader(xmlString);
            XmlParserContext context = null;
            using (XmlReader reader = XmlReader.Create(fragmentReader, settings, context))
            {
                document.Load(reader);
                // Issues are collected both while reading and during the explicit Validate call,
                // all through HandleValidationEvent.
                document.Validate(new ValidationEventHandler(HandleValidationEvent));
            }
            fragmentReader.Close();
        }
        //The handler
        private void HandleValidationEvent(Object sender, ValidationEventArgs args)
        {
            ErrorMessage errorMessage = new ErrorMessage();
            // Warnings stay warnings; every other severity is recorded as an error, with the
            // location taken from the exception.
            errorMessage.Severity = (args.Severity == XmlSeverityType.Warning) ?
                ErrorMessageSeverity.Warning : ErrorMessageSeverity.Error;
            errorMessage.Url = args.Exception.SourceUri;
            errorMessage.Line = args.Exception.LineNumber;
            errorMessage.Column = args.Exception.LinePosition;
            errorMessage.Exception = args.Exception;
            errorMessage.MessageText = args.Message;
            _schemaValidationErrors.Add(errorMessage);
        }

        /// <summary>
        /// Returns the user custom XML schemas.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal override XmlSchemaSet SchemaSet
        {
            get
            {
                // Uses the Cache object's own Enabled flag rather than EnableCaching, so schema
                // caching follows the cache setting alone.
                bool enableCaching = this.Cache != null && this.Cache.Enabled;
                if (enableCaching)
                {
                    // The schema texts are cached as a count under "SchemaCount" plus one entry
                    // per schema. For example, a count of 2 reads "Schema0" and "Schema1".
                    object schemaCount = LoadDataFromCache("SchemaCount");
                    if (schemaCount != null)
                    {
                        int nbSchemas = (int)schemaCount;
                        XmlSchemaSet result = new XmlSchemaSet(new NameTable());
                        for (int i = 0; i < nbSchemas; i++)
                        {
                            object schema = LoadDataFromCache(String.Format("Schema{0}", i));
                            string schemaText = schema as string;
                            using (StringReader stringReader = new StringReader(schemaText))
                            {
                                XmlTextReader reader = null;
                                try
                                {
                                    reader = new XmlTextReader(stringReader);
                                    // With no resolver, external resources referenced by the
                                    // schema text are not fetched during reading.
                                    reader.XmlResolver = null;
                                    XmlSchema s = XmlSchema.Read(reader, null);
                                    result.Add(s);
                                }
                                finally
                                {
                                    if(reader != null)
                                        reader.Close();
                                }
                            }
                        }
                        return result;
                    }
                }
                // Returns null when no document could be loaded, because Document is then
                // null.
                RuleArtifactDocument doc = this.Document;
                if (doc == null)
                    return null;
                // A null or empty descriptor gives null, as does a document with no descriptor
                // XML.
                string schemaDescriptors = doc.UserSchemasDescriptor;
                if (schemaDescriptors != null && schemaDescriptors.Length > 0)
                {
                    XmlDocument XmlSchemasDescriptor = new XmlDocument();
                    XmlSchemasDescriptor.XmlResolver = null;
                    XmlSchemasDescriptor.LoadXml(schemaDescriptors);
                    XmlElement rootElem = XmlSchemasDescriptor.DocumentElement;
                    // GetElementsByTagName matches UserSchema elements at any depth below the
                    // root, in document order, and that order sets the cache indexes.
                    XmlNodeList schemaNodeList = rootElem.GetElementsByTagName("UserSchema");
                    XmlSchemaSet result = new XmlSchemaSet(new NameTable());
                    int i = 0;
                    foreach (XmlNode schemaNode in schemaNodeList)
                    {
                        if (enableCaching)
                        {
                            // Each schema text is cached before it is parsed, but the count is
                            // stored only after the loop. If parsing throws partway, no count is
                            // stored and the next call reads the descriptor again.
                            SaveDataToCache(String.Format("Schema{0}", i), schemaNode.InnerText);
                        }
                        using (StringReader stringReader = new StringReader(schemaNode.InnerText))
                        {
                            XmlTextReader reader = null;
                            try
                            {
                                reader = new XmlTextReader(stringReader);
                                // Same as the cached path: the schema is read without resolving
                                // external resources.
                                reader.XmlResolver = null;
                                XmlSchema s = XmlSchema.Read(reader, null);
                                result.Add(s);
                            }
                            finally
                            {
                                if(reader != null)
                                    reader.Close();
                            }
                        }
                        i++;
                    }
                    if (enableCaching)
                    {
                        SaveDataToCache("SchemaCount", i);
                    }
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Calculate a unique key representing the current state of the Document.
        /// </summary>
        /// <returns>The key for the current Documente state.</returns>
        internal override String CreateDocumentKey()
        {
            // The key is computed from a fresh stream on the file, which is closed in finally even
            // if the helper throws. If the path does not resolve, the helper receives a null
            // stream.
            string result;
            Stream stream = null;
            try
            {
                stream = OpenDocument();
                result = CreateDocumentKeyHelper(stream);
            }
            finally
            {
                CloseDocument(stream);
            }
            return result;
        }

        /// <summary>
        /// Clear cache when you invoke this method
        /// </summary>
        public override void DataBind()
        {
            // The cache entry and the in-memory document are cleared before the base binding, so
            // bound controls read the current file. The DocumentPath setter relies on this when it
            // calls DataBind.
            InvalidateCacheEntry();
            document = null;
            base.DataBind();
        }

	}

}
