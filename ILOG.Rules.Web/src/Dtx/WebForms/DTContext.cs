using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using ILOG.Rules.BusinessModel;
using ILOG.Rules.Dtx;
using ILOG.Rules.Dtx.RuleTeamServer;
using ILOG.Rules.Model;
using ILOG.Rules.Web.Dtx.WebForms.Commands;
using ILOG.Rules.Web.UI;

namespace ILOG.Rules.Web.Dtx.WebForms
{
    /// <summary>
    /// State of one decision table editor request: the table's shared data, kept in the web cache
    /// under the artifact id so every request of every session finds the same document, the
    /// session of the page, and the responses queued for the client.
    /// </summary>
    internal class DTContext
    {
        /// <summary>
        /// Prefix of the web cache key of the shared data; the artifact id follows.
        /// </summary>
        private const string CacheKeyPrefix = "ILOG.Rules.Web.Dtx.DTContext_";

        /// <summary>
        /// Lock waits are bounded so a lost writer cannot block the table for ever.
        /// </summary>
        private const int LockTimeout = 30000;

        /// <summary>
        /// Keys of the editor settings kept as resources of the table body.
        /// </summary>
        private const string ResourceAllowPaging = "WEB_ALLOW_PAGING";
        private const string ResourcePageSize = "WEB_PAGE_SIZE";
        private const string ResourcePanels = "WEB_PANELS";

        private ThreadSharedData _data;
        private readonly ZoneManager _zoneManager;
        private readonly List<BaseResponse> _response;

        public DTContext()
        {
            _data = new ThreadSharedData();
            _zoneManager = new ZoneManager(this);
            _response = new List<BaseResponse>();
            Encoding = Encoding.UTF8;
        }

        #region Data

        public ThreadSharedData Data
        {
            get { return _data; }
        }

        public List<BaseResponse> Response
        {
            get { return _response; }
        }

        public ZoneManager ZoneManager
        {
            get { return _zoneManager; }
        }

        public Encoding Encoding { get; private set; }

        public Guid SessionId { get; private set; }

        public Guid ArtifactId
        {
            get { return _data.ArtifactId; }
        }

        /// <summary>
        /// A session opened on a read-only table, or declared read-only, cannot change it.
        /// </summary>
        public bool SessionReadOnly
        {
            get
            {
                Session session = FindSession(SessionId);
                return _data.ReadOnly || (session != null && session.readOnly);
            }
        }

        public DTDocument Document
        {
            get { return _data.Document; }
        }

        public DTEdit Matrix
        {
            get { return _data.Matrix; }
        }

        public LoaderEnvironment Environment
        {
            get { return _data.Environment; }
        }

        public RuleModel RuleModel
        {
            get { return _data.RuleModel; }
        }

        public BomModel BomModel
        {
            get { return _data.BomModel; }
        }

        public ReaderWriterLock Lock
        {
            get { return _data.Lock; }
        }

        public Stack<IWebDTCommand> UndoStack
        {
            get { return _data.UndoStack; }
        }

        public Stack<IWebDTCommand> RedoStack
        {
            get { return _data.RedoStack; }
        }

        public string EditorClientId
        {
            get { return _data.EditorClientId; }
        }

        public int WriterSequence
        {
            get { return _data.WriterSequence; }
            set { _data.WriterSequence = value; }
        }

        #endregion

        #region Paging

        public bool AllowPaging
        {
            get { return _data.AllowPaging; }
            set { _data.AllowPaging = value; }
        }

        public int PageSize
        {
            get { return _data.PageSize; }
            set { _data.PageSize = value; }
        }

        public int CurrentPage
        {
            get { return _data.CurrentPage; }
            set { _data.CurrentPage = value; }
        }

        public int PageCount
        {
            get { return _data.PageCount; }
        }

        public int FirstRowIndex
        {
            get { return _data.FirstRowIndex; }
        }

        public int LastRowIndex
        {
            get { return _data.LastRowIndex; }
        }

        #endregion

        #region Panels

        public bool IsProblemListCollapse
        {
            get { return _data.IsProblemListCollapse; }
            set { _data.IsProblemListCollapse = value; }
        }

        public bool ProblemListVisible
        {
            get { return _data.ProblemListVisible; }
            set { _data.ProblemListVisible = value; }
        }

        public bool IsPreConditionsCollapse
        {
            get { return _data.IsPreConditionsCollapse; }
            set { _data.IsPreConditionsCollapse = value; }
        }

        public bool PreconditionsVisible
        {
            get { return _data.PreconditionsVisible; }
            set { _data.PreconditionsVisible = value; }
        }

        public bool PreConditionsReadOnly
        {
            get { return _data.PreConditionsReadOnly; }
            set { _data.PreConditionsReadOnly = value; }
        }

        public bool StructureReadOnly
        {
            get { return _data.StructureReadOnly; }
            set { _data.StructureReadOnly = value; }
        }

        public bool IsRuleViewCollapse
        {
            get { return _data.IsRuleViewCollapse; }
            set { _data.IsRuleViewCollapse = value; }
        }

        public bool RuleViewVisible
        {
            get { return _data.RuleViewVisible; }
            set { _data.RuleViewVisible = value; }
        }

        public bool EditBarVisible
        {
            get { return _data.EditBarVisible; }
            set { _data.EditBarVisible = value; }
        }

        public bool PropertyGridVisible
        {
            get { return _data.PropertyGridVisible; }
            set { _data.PropertyGridVisible = value; }
        }

        public bool IsPropertiesCollapse
        {
            get { return _data.IsPropertiesCollapse; }
            set { _data.IsPropertiesCollapse = value; }
        }

        public bool IsVisible(UIEnum content)
        {
            return _data.IsVisible(content);
        }

        /// <summary>
        /// Visibility a zone is created with: the loading zone shows until the zones are filled.
        /// </summary>
        public bool InitVisible(UIEnum content)
        {
            return content == UIEnum.Loading || _data.IsVisible(content);
        }

        #endregion

        #region Search

        public List<DTGridDescriptor> SearchMatches
        {
            get { return _data.SearchMatches; }
            set { _data.SearchMatches = value; }
        }

        public int SearchMatchIndex
        {
            get { return _data.SearchMatchIndex; }
            set { _data.SearchMatchIndex = value; }
        }

        #endregion

        #region Cached session

        private static string CacheKey(Guid artifactId)
        {
            return CacheKeyPrefix + artifactId.ToString("N");
        }

        private Session FindSession(Guid sessionId)
        {
            return _data.Sessions.FirstOrDefault(session => session.Guid == sessionId);
        }

        /// <summary>
        /// Takes the shared data of the table from the web cache. False when the cache has none.
        /// </summary>
        public bool Load(Guid artifactId, Encoding encoding)
        {
            Encoding = encoding ?? Encoding.UTF8;
            ThreadSharedData data = UI.Utilities.GetObjectFromWebCache(CacheKey(artifactId), true) as ThreadSharedData;
            if (data == null)
            {
                return false;
            }
            _data = data;
            return true;
        }

        /// <summary>
        /// Takes the shared data of the table and the given session. False when the cache lost the
        /// table or does not know the session; the session id is kept so that a resume can open it
        /// again.
        /// </summary>
        public bool Load(Guid artifactId, Guid sessionId, Encoding encoding)
        {
            SessionId = sessionId;
            return Load(artifactId, encoding) && FindSession(sessionId) != null;
        }

        /// <summary>
        /// Reads the table selected in the data source into the shared data, with the editor
        /// settings stored in the table. False when nothing is selected or it is no decision table.
        /// </summary>
        public bool Init(RuleDataSource rds)
        {
            if (!_data.Init(rds))
            {
                return false;
            }
            _data.UndoStack.Clear();
            _data.RedoStack.Clear();
            _data.SearchMatches = null;
            ResetDTEdit();
            LoadResources();
            if (SessionId != Guid.Empty && FindSession(SessionId) == null)
            {
                CreateSession(SessionId);
            }
            Save();
            return true;
        }

        /// <summary>
        /// Opens a session of this page on the table; it is read-only when the table is.
        /// </summary>
        public void CreateSession(Guid sessionId)
        {
            SessionId = sessionId;
            if (FindSession(sessionId) == null)
            {
                _data.Sessions.Add(new Session { guid = sessionId.ToString(), readOnly = _data.ReadOnly });
            }
        }

        /// <summary>
        /// Puts the shared data back in the web cache, for the table's cache duration and policy.
        /// </summary>
        public void Save()
        {
            UI.Utilities.SaveObjectIntoWebCache(CacheKey(_data.ArtifactId), _data, true, _data.CacheDuration, _data.CachePolicy);
        }

        #endregion

        #region Document

        public void LoadDocument(Stream stream)
        {
            _data.LoadDocument(_data.Environment, stream);
        }

        public void ResetDocument()
        {
            _data.ResetDocument();
        }

        public void ResetDTEdit()
        {
            _data.ResetDTEdit();
        }

        /// <summary>
        /// Writes the editor settings (paging, panels) into the table, so they are saved with it.
        /// </summary>
        public void SaveResources()
        {
            if (Document == null)
            {
                return;
            }
            DTResourceManager resources = Document.ResourceManager;
            resources.SetResource(Document.BodyElement, null, ResourceAllowPaging, _data.AllowPaging ? "true" : "false");
            resources.SetResource(Document.BodyElement, null, ResourcePageSize, _data.PageSize.ToString(CultureInfo.InvariantCulture));
            resources.SetResource(Document.BodyElement, null, ResourcePanels, string.Join("|", new[]
            {
                _data.PreconditionsVisible, _data.RuleViewVisible, _data.ProblemListVisible, _data.PropertyGridVisible,
                _data.IsPreConditionsCollapse, _data.IsRuleViewCollapse, _data.IsProblemListCollapse, _data.IsPropertiesCollapse
            }.Select(value => value ? "1" : "0").ToArray()));
        }

        /// <summary>
        /// Reads back the editor settings the table holds; a table without them keeps the current
        /// ones.
        /// </summary>
        public void LoadResources()
        {
            if (Document == null)
            {
                return;
            }
            DTResourceManager resources = Document.ResourceManager;
            string allowPaging = resources.GetResource(Document.BodyElement, null, ResourceAllowPaging, 0) as string;
            if (allowPaging != null)
            {
                _data.AllowPaging = allowPaging == "true";
            }
            int pageSize;
            if (int.TryParse(resources.GetResource(Document.BodyElement, null, ResourcePageSize, 0) as string, NumberStyles.Integer, CultureInfo.InvariantCulture, out pageSize) && pageSize > 0)
            {
                _data.PageSize = pageSize;
            }
            bool[] panels = new bool[8];
            for (int i = 0; i < panels.Length; i++)
            {
                string value = resources.GetResource(Document.BodyElement, null, ResourcePanels, i) as string;
                if (value == null)
                {
                    return;
                }
                panels[i] = value == "1";
            }
            _data.PreconditionsVisible = panels[0];
            _data.RuleViewVisible = panels[1];
            _data.ProblemListVisible = panels[2];
            _data.PropertyGridVisible = panels[3];
            _data.IsPreConditionsCollapse = panels[4];
            _data.IsRuleViewCollapse = panels[5];
            _data.IsProblemListCollapse = panels[6];
            _data.IsPropertiesCollapse = panels[7];
        }

        #endregion

        #region Locks

        public void AcquireReaderLock()
        {
            _data.Lock.AcquireReaderLock(LockTimeout);
        }

        public void ReleaseReaderLock()
        {
            _data.Lock.ReleaseReaderLock();
        }

        public void AcquireWriterLock()
        {
            _data.Lock.AcquireWriterLock(LockTimeout);
        }

        public void ReleaseWriterLock()
        {
            _data.Lock.ReleaseWriterLock();
        }

        #endregion
    }
}
