/*
 * Holds the state shared by every request that edits one decision table. That state covers the
 * loaded document with its business and rule models, a lazily bound DTEdit, undo and redo stacks,
 * panel visibility flags, paging, search results and the list of sessions. Init loads everything
 * from a rule data source and must succeed before Document, Matrix or the paging properties are
 * used. A ReaderWriterLock is exposed through Lock, but no member here acquires it; callers take
 * it around their access.
 */
using System;
using ILOG.Rules.Dtx.RuleTeamServer;
using System.IO;
using System.Xml.Serialization;
using ILOG.Rules.Dtx;
using ILOG.Rules.Web.Dtx.WebForms.Commands;
using System.Collections.Generic;
using ILOG.Rules.Dt.Model.Common;
using ILOG.Rules.Web.UI;
using System.Threading;
using ILOG.Rules.Model;
using ILOG.Rules.BusinessModel;
using System.Web.UI;
using System.Xml;

namespace ILOG.Rules.Web.Dtx.WebForms {
    internal class ThreadSharedData {
        private DTDocument _document;
        private BomModel _bomModel;
        private RuleModel _ruleModel;
        private DTEdit _dtEdit;
        /// <summary>
        /// The undo stack exists from construction, while the redo stack is created on the first
        /// read of RedoStack.
        /// </summary>
        private readonly Stack<IWebDTCommand> _undoStack;
        private Stack<IWebDTCommand> _redoStack;
        private readonly ReaderWriterLock _rwt;

        public Guid ArtifactId;

        public bool IsProblemListCollapse;
        public bool ProblemListVisible;
        public bool IsPreConditionsCollapse;
        public bool PreconditionsVisible;
        public bool PreConditionsReadOnly;
        public bool StructureReadOnly;
        public bool IsRuleViewCollapse;
        public bool RuleViewVisible = false;
        public bool EditBarVisible;
        public bool PropertyGridVisible;
        public bool IsPropertiesCollapse;
        public bool AllowPaging;
        public int PageSize;
        public int CurrentPage;
        public bool ReadOnly;
        public int WriterSequence;
        public List<Session> Sessions;
        private int _searchMatchIndex;
        private List<DTGridDescriptor> _searchMatches;

        public int CacheDuration;
        public DataSourceCacheExpiry CachePolicy;

        private LoaderEnvironment _environment;
        /* constructors */
        public ThreadSharedData() {
            // The table starts read-only until Init copies the source's read-only flag, and
            // preconditions also start read-only. Paging is on with ten rows per page, and the
            // edit bar is the only optional panel shown.
            PreConditionsReadOnly = true;
            StructureReadOnly = false;
            PreconditionsVisible = false;
            AllowPaging = true;
            ProblemListVisible = false;
            RuleViewVisible = false;
            PropertyGridVisible = false;
            EditBarVisible = true;
            ReadOnly = true;
            PageSize = 10;
            CurrentPage = 0;
            _undoStack = new Stack<IWebDTCommand>();
            _rwt = new ReaderWriterLock();
            Sessions = new List<Session>();
        }

        public ReaderWriterLock Lock {
            get {
                return _rwt;
            }
        }

        public BomModel BomModel {
            get {
                return _bomModel;
            }
        }

        public String EditorClientId {
            get {
                return "ilrn_dteditor";
            }
        }

        public DTDocument Document {
            get {
                return _document;
            }
        }

        public Stack<IWebDTCommand> UndoStack {
            get {
                return _undoStack;
            }
        }

        public Stack<IWebDTCommand> RedoStack {
            get {
                if (_redoStack == null) {
                    _redoStack = new Stack<IWebDTCommand>();
                }
                return _redoStack;
            }
        }

        public int PageCount {
            get {
                // Ceiling division of action sets by page size: 23 rows at 10 per page give
                // quotient 2 and remainder 3, so 3 pages; 20 rows give exactly 2.
                int itemsCount = Document.ActionSets.Count;
                int pageSize = PageSize;
                int quotient = itemsCount / pageSize;
                int remainder = itemsCount % pageSize;
                if (remainder > 0) {
                    return quotient + 1;
                }
                return quotient;
            }
        }

        public int FirstRowIndex {
            get {
                if (AllowPaging) {
                    // Page 2 at 10 rows per page starts at row 20.
                    return (CurrentPage * PageSize);
                }
                return 0;
            }
        }

        public int LastRowIndex {
            get {
                if (AllowPaging) {
                    // The page end is clipped to the last action set: with 23 rows, page 2 would
                    // end at 29 but returns 22; an empty table gives -1.
                    int all = Document.ActionSets.Count - 1;
                    int current = ((CurrentPage + 1) * PageSize) - 1;
                    if (all <= current) {
                        return all;
                    }
                    return current;
                } else {
                    return Document.ActionSets.Count - 1;
                }
            }
        }

        public RuleModel RuleModel {
            get {
                return _ruleModel;
            }
        }

        public DTEdit Matrix {
            get {
                // The DTEdit is built and bound once, for the document present at first access. It
                // stays cached after LoadDocument or ResetDocument until ResetDTEdit clears it.
                if (_dtEdit == null) {
                    _dtEdit = new DTEdit {
                        Document = _document
                    };
                    _dtEdit.Bind();
                }
                return _dtEdit;
            }
        }

        public int SearchMatchIndex {
            get {
                return _searchMatchIndex;
            }
            set {
                _searchMatchIndex = value;
            }
        }

        public List<DTGridDescriptor> SearchMatches {
            get {
                return _searchMatches;
            }
            set {
                _searchMatches = value;
            }
        }

        public LoaderEnvironment Environment {
            get {
                return _environment;
            }
        }

        internal bool Init(RuleDataSource rds) {
            // Fails without a source or when no rule element is selected.
            if (rds == null || rds.SelectedRuleElementID.Equals(Guid.Empty)) {
                return false;
            }
            ArtifactId = rds.SelectedRuleElementID;
            XmlElement el = rds.GetXmlElementFromSource(ArtifactId);
            RuleArtifactType tp = RuleArtifactType.FromKnownNamespace(el.NamespaceURI);
            // Only elements whose namespace maps to a decision table type are loaded; anything
            // else returns false with only ArtifactId set.
            if (tp != null && tp.IsA(RuleArtifactType.DecisionTable)) {
                ReadOnly = rds.ReadOnly;
                // The whole owning XML document, not just the element, is handed to the document
                // loader.
                String defStr = el.OwnerDocument.OuterXml;

                RuleDataSourceHelper helper = new RuleDataSourceHelper(rds);

                _bomModel = helper.GetBusinessObjectModel();
                _ruleModel = helper.GetRuleModel();
                System.Globalization.CultureInfo locale = LoaderEnvironment.GetLocale(el.OwnerDocument);
                // The loader environment carries both models and the document's locale, with
                // caching turned on, and backs the new DTDocument.
                _environment = new LoaderEnvironment(_bomModel, helper.GetRuleModel(), locale);
                _environment.EnableCaching = true;

                _document = new DTDocument(new DTEnvironment(_environment));
                _document.LoadXml(defStr);
                // The document's action manager is switched off right after loading.
                _document.ActionManager.Enabled = false;

                // Cache duration and policy are copied from the source's cache settings.
                CacheDuration = rds.Cache.Duration;
                CachePolicy = rds.Cache.ExpirationPolicy;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Replaces the document from a stream in the given environment; the models, the
        /// environment field and the cached DTEdit are left unchanged.
        /// </summary>
        public void LoadDocument(LoaderEnvironment environment, Stream stream) {
            _document = new DTDocument(new DTEnvironment(environment));
            _document.Load(stream);
        }

        public void ResetDocument() {
            _document = null;
        }

        public void ResetDTEdit() {
            _dtEdit = null;
        }

        public bool IsVisible(UIEnum content) {
            switch (content) {
                // Nil and Loading are never visible; the toolbar, table and status bar always are.
                case UIEnum.Nil:
                case UIEnum.Loading: {
                    return false;
                }

                case UIEnum.ToolBar:
                case UIEnum.Table: {
                    return true;
                }

                case UIEnum.EditBar: {
                    return EditBarVisible;
                }

                case UIEnum.PropertyGrid: {
                    return PropertyGridVisible;
                }

                case UIEnum.PreConditions: {
                    return PreconditionsVisible;
                }

                case UIEnum.RuleView: {
                    return RuleViewVisible;
                }

                case UIEnum.ProblemList: {
                    return ProblemListVisible;
                }

                case UIEnum.Pager: {
                    // The pager shows only when paging is on and a page holds more than one row.
                    return AllowPaging && PageSize > 1;
                }

                case UIEnum.StatusBar: {
                    return true;
                }

                default: {
                    // Any other value throws, so a new UI element needs its own case here.
                    throw new ArgumentOutOfRangeException("content");
                }
            }
        }
    }
}
