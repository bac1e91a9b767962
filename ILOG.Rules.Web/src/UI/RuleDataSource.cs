using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Xml;
using System.Xml.Schema;
using ILOG.Rules.BusinessModel;
using ILOG.Rules.Model;
using Debug = System.Diagnostics.Debug;
using System.Web.Caching;

namespace ILOG.Rules.Web.UI
{
    /// <include file='UI/RuleDataSource.xml' path='doc/memberGroup[@name="RuleDataSourceClass"]/*' />
    [
    AspNetHostingPermission(SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal),
    AspNetHostingPermission(SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal),
    EditorBrowsable(EditorBrowsableState.Never),
    ]
    public abstract class RuleDataSource : DataSourceControl
    {

        /// <ilog.excluded/>
        internal const string RuleElementListDataSourceViewName = "RuleElementListDataSourceView";

        /// <ilog.excluded/>
        internal const string BusinessObjectModelDataSourceViewName = "BusinessObjectModelDataSourceView";

        /// <ilog.excluded/>
        internal const string RuleSetParametersDataSourceViewName = "RuleSetParametersDataSourceView";

        /// <ilog.excluded/>
        internal const string RuleElementDataSourceViewName = "RuleElementDataSourceView";



        #region representation of file and bom

        /// <ilog.excluded/>
        [EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        internal abstract RuleModel GetRuleModelFromSource();

        /// <ilog.excluded/>
        [EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        internal abstract BomModel GetBusinessModelFromSource();

        /// <ilog.excluded/>
        [EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        internal abstract XmlElement GetXmlElementFromSource(Guid id);

        /// <ilog.excluded/>
        [EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        internal abstract void Save(IEnumerable data);

        /// <ilog.excluded/>
        [EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        internal abstract HybridDictionary CreateNewRuleElement(string artifactNamespace, bool elementTypeValid);

        /// <ilog.excluded/>
        [EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        internal abstract XmlSchemaSet SchemaSet
        {
            get;
        }

        /// <ilog.excluded/>
        internal abstract string CreateDocumentKey();

        #endregion

        /// <include file='UI/RuleDataSource.xml' path='doc/memberGroup[@name="RuleDataSource_ReadOnly"]/*' />
        [
        LocalizedCategory("Data"),
        Browsable(true),
        LocalizedDisplayName("RuleDataSource_ReadOnlyDisplayName"),
        LocalizedDescription("RuleDataSource_ReadOnlyDescription"),
		]
        public virtual bool ReadOnly
        {
            get
            {
                object obj = ViewState["_readOnly"];
                return obj == null ? true : (bool)obj;
            }
            set
            {
                ViewState["_readOnly"] = value;
            }
        }

        #region cache properties

        /// <ilog.excluded/>
		[LocalizedCategory("Cache")]
		[LocalizedDescription("RuleDataSource_EnableCachingDescription")]
        [Browsable(true)]
        [DefaultValue(false)]
        [LocalizedDisplayName("RuleDataSource_EnableCachingDisplayName")]
        public bool EnableCaching
        {
            get
            {
                return Cache.Enabled;
            }
            set
            {
                Cache.Enabled = value;
            }
        }

        /// <ilog.excluded/>
        [TypeConverter(typeof(DataSourceCacheDurationConverter))]
        [LocalizedDisplayName("RuleDataSource_CacheDurationDisplayName")]
        [LocalizedCategory("Cache")]
        [LocalizedDescription("RuleDataSource_CacheDurationDescription")]
        [DefaultValue(0)]
        public int CacheDuration
        {
            get
            {
                return Cache.Duration;
            }
            set
            {
                Cache.Duration = value;
            }
        }

        /// <ilog.excluded/>
        [LocalizedCategory("Cache")]
        [LocalizedDescription("RuleDataSource_ExpirationPolicyDescription")]
        [DefaultValue(DataSourceCacheExpiry.Absolute)]
        [LocalizedDisplayName("RuleDataSource_ExpirationPolicyDisplayName")]
        public DataSourceCacheExpiry CacheExpirationPolicy
        {
            get
            {
                return Cache.ExpirationPolicy;
            }
            set
            {
                Cache.ExpirationPolicy = value;
            }
        }

        /// <ilog.excluded/>
        [LocalizedDescription("RuleDataSource_CacheKeyDependencyDescription")]
        [DefaultValue("")]
        [LocalizedDisplayName("RuleDataSource_CacheKeyDependencyDisplayName")]
        [LocalizedCategory("Cache")]
        public string CacheKeyDependency
        {
            get
            {
                return Cache.KeyDependency;
            }
            set
            {
                Cache.KeyDependency = value;
            }
        }

        #endregion

        /// <include file='UI/RuleDataSource.xml' path='doc/memberGroup[@name="RuleDataSource_SelectedGuid"]/*' />
        [Browsable(false)]
        public Guid SelectedRuleElementID
        {
            get
            {
                object obj = ViewState["guid"] ;
                return obj == null ?  Guid.Empty : (Guid)obj;
            }
            set
            {
                ViewState["guid"] = value;
            }
        }

        /// <include file='UI/RuleDataSource.xml' path='doc/memberGroup[@name="RuleDataSource_UserName"]/*' />
        [
		LocalizedCategory("Data"),
        Browsable(true),
		LocalizedDescription("RuleDataSource_UserNameDescription"),
		LocalizedDisplayName("RuleDataSource_UserNameDisplayName"),
        ]
        public string UserName
        {
            get
            {
                return ViewState["userName"] as string ?? string.Empty;
            }
            set
            {
                ViewState["userName"] = value;

            }
        }

        #region overrides

        /// <ilog.excluded/>
        protected override DataSourceView GetView(string viewName)
        {
            DataSourceView result = null;
            if (string.IsNullOrEmpty(viewName))
            {
                result = GetListView();
            }
            switch (viewName)
            {
                case BusinessObjectModelDataSourceViewName:
                    result = GetBomView();
                    break;

                case RuleSetParametersDataSourceViewName:
                    result = GetRspView();
                    break;

                case RuleElementListDataSourceViewName:
                    result = GetListView();
                    break;

                case RuleElementDataSourceViewName:
                    result = GetRowView();
                    break;
                default :
                    break;
            }

            if (result != null)
                return result;

            throw new ArgumentOutOfRangeException("viewName");
        }

        /// <ilog.excluded/>
        protected override ICollection GetViewNames()
        {
            return new List<string>
                   {
                       RuleElementListDataSourceViewName, RuleElementDataSourceViewName
                   };
        }

        /// <ilog.excluded/>
        public override void DataBind()
        {
            base.DataBind();
            InvalidateCacheEntry();
            IDataSource source = this;
            DataSourceView view = source.GetView(RuleElementListDataSourceViewName);
            view.Select(null, DataBindSelect);
            OnDataBinding(EventArgs.Empty);
        }
        #endregion


        #region delegates and events

        /// <include file='UI/RuleDataSource.xml' path='doc/memberGroup[@name="RuleDataSource_UpdatingEvent"]/*' />
        [LocalizedCategory("Data")]
        [Browsable(true)]
        [LocalizedDescription("RuleDataSource_UpdatingDescription")]
        [LocalizedDisplayName("RuleDataSource_UpdatingDisplayName")]
        public event RuleDataSourceMethodEventHandler Updating
        {
            add
            {
                GetListView().Updating += value;
            }
            remove
            {
                GetListView().Updating -= value;
            }
        }

        /// <include file='UI/RuleDataSource.xml' path='doc/memberGroup[@name="RuleDataSource_InsertingEvent"]/*' />
        [LocalizedCategory("Data")]
        [Browsable(true)]
        [LocalizedDescription("RuleDataSource_InsertingDescription")]
        [LocalizedDisplayName("RuleDataSource_InsertingDisplayName")]
        public event RuleDataSourceMethodEventHandler Inserting
        {
            add
            {
                GetListView().Inserting += value;
            }
            remove
            {
                GetListView().Inserting -= value;
            }
        }

        /// <include file='UI/RuleDataSource.xml' path='doc/memberGroup[@name="RuleDataSource_DeletingEvent"]/*' />
        [LocalizedCategory("Data")]
        [Browsable(true)]
        [LocalizedDescription("RuleDataSource_DeletingDescription")]
        [LocalizedDisplayName("RuleDataSource_DeletingDisplayName")]
        public event RuleDataSourceMethodEventHandler Deleting
        {
            add
            {
                GetListView().Deleting += value;
            }
            remove
            {
                GetListView().Deleting -= value;
            }
        }

        /// <include file='UI/RuleDataSource.xml' path='doc/memberGroup[@name="RuleDataSource_InsertedEvent"]/*' />
        [LocalizedCategory("Data")]
        [Browsable(true)]
        [LocalizedDescription("RuleDataSource_InsertedDescription")]
        [LocalizedDisplayName("RuleDataSource_InsertedDisplayName")]
        public event RuleDataSourceStatusEventHandler Inserted
        {
            add
            {
                GetListView().Inserted += value;
            }
            remove
            {
                GetListView().Inserted -= value;
            }
        }

        /// <include file='UI/RuleDataSource.xml' path='doc/memberGroup[@name="RuleDataSource_DeletedEvent"]/*' />
        [LocalizedCategory("Data")]
        [Browsable(true)]
        [LocalizedDescription("RuleDataSource_DeletedDescription")]
        [LocalizedDisplayName("RuleDataSource_DeletedDisplayName")]
        public event RuleDataSourceStatusEventHandler Deleted
        {
            add
            {
                GetListView().Deleted += value;
            }
            remove
            {
                GetListView().Deleted -= value;
            }
        }

        /// <include file='UI/RuleDataSource.xml' path='doc/memberGroup[@name="RuleDataSource_UpdatedEvent"]/*' />
        [LocalizedCategory("Data")]
        [Browsable(true)]
        [LocalizedDescription("RuleDataSource_UpdatedDescription")]
        [LocalizedDisplayName("RuleDataSource_UpdatedDisplayName")]
        public event RuleDataSourceStatusEventHandler Updated
        {
            add
            {
                GetListView().Updated += value;
            }
            remove
            {
                GetListView().Updated -= value;
            }
        }

        #endregion

        #region private

        #region views
        private RuleElementListDataSourceView _listView;
        private RuleElementDataSourceView _rowView;
        private BusinessObjectModelDataSourceView _bomView;
		private RuleSetParametersDataSourceView _rspView;
        
        private RuleElementListDataSourceView GetListView()
        {
            if (_listView == null)
            {
                _listView = new RuleElementListDataSourceView(this, RuleElementListDataSourceViewName);
            }
            return _listView;
        }

        private RuleElementDataSourceView GetRowView()
        {
            if (_rowView == null)
            {
                _rowView = new RuleElementDataSourceView(this, RuleElementDataSourceViewName);
            }
            return _rowView;
        }

        private BusinessObjectModelDataSourceView GetBomView()
        {
            if (_bomView == null)
            {
                _bomView = new BusinessObjectModelDataSourceView(this, BusinessObjectModelDataSourceViewName);
            }
            return _bomView;
        }

        private RuleSetParametersDataSourceView GetRspView()
        {
            if (_rspView == null)
            {
                _rspView = new RuleSetParametersDataSourceView(this, RuleSetParametersDataSourceViewName);
            }
            return _rspView;
        }

        #endregion

        private void DataBindSelect(IEnumerable data)
        {
            if (data!= null)
            {
                DataView dataView = data as DataView;
                if (dataView != null)
                {
                    if (dataView.Count > 0)
                    {
                        SelectedRuleElementID = new Guid((string)dataView[0]["Uuid"]);
                    }
                }
            }
            else
            {
                SelectedRuleElementID = Guid.Empty;
            }
        }
        #endregion

        #region cache internal members

        internal DataSourceCache Cache
        {
            get
            {
                if (_cache == null)
                {
                    _cache = new DataSourceCache();
                }
                return _cache;
            }
        }

        internal string CreateCacheKey(string viewName)
        {
            StringBuilder buf = CreateRawCacheKey();
            buf.Append(viewName);
            return buf.ToString();
        }
		#region Cached SchemaSet

		/// <summary>
		/// Creates a hexadecimal SHA1 hash of the content of the stream.
		/// </summary>
		internal string CreateDocumentKeyHelper(Stream stream)
        {
            SHA1 sHA1 = SHA1.Create();
            if (stream != null)
            {  
				var hashBytes = sHA1.ComputeHash(stream);
				StringBuilder buf = new StringBuilder();
                for(int i=0; i < hashBytes.Length; i++)
                {
                    buf.Append(hashBytes[i].ToString("x2"));
                }

                return buf.ToString();
            }
            else            
                return string.Empty;        

        }

        internal string CreateMasterCacheKey()
        {
            StringBuilder buf = CreateRawCacheKey();
            return buf.ToString();
        }

        private StringBuilder CreateRawCacheKey()
        {
            StringBuilder buf = new StringBuilder("u", 1024);
            buf.Append(GetType().GetHashCode().ToString(System.Globalization.CultureInfo.InvariantCulture));
            buf.Append(CacheDuration.ToString(global::System.Globalization.CultureInfo.InvariantCulture));
            buf.Append(":");
            buf.Append(CacheExpirationPolicy.ToString());
            buf.Append(":");
            object o = ViewState["_DocumentKey"];
            if (o == null)
            {
                o = CreateDocumentKey();
                ViewState["_DocumentKey"] = o;
            }
            buf.Append(o);
            DataSourceCache cache = Cache;
            if (cache != null)
            {
                buf.Append(":");
                buf.Append(cache.KeyDependency);
            }
            return buf;
        }

        internal object LoadDataFromCache(string name)
        {
            string cacheKey = CreateCacheKey(name);
            return Cache.LoadDataFromCache(cacheKey);
        }

        internal void SaveDataToCache(string name, object view)
        {
            string cacheKey = CreateCacheKey(name);
            string masterKey = CreateMasterCacheKey();

            if (Cache.LoadDataFromCache(masterKey) == null)
            {
                Cache.SaveDataToCache(masterKey, -1);
            }

            CacheDependency dependency = new CacheDependency(new string[0], new string[] { masterKey });
            Cache.SaveDataToCache(cacheKey, view, dependency);
        }


        internal void InvalidateCacheEntry()
        {
            if (_cache != null)
            {
                if (_cache.Enabled)
                {
                    string key = CreateMasterCacheKey();
                    Cache.Invalidate(key);
                    ViewState["_DocumentKey"] = null;
                }
            }
        }

        internal void InvalidateListCacheEntry()
        {
            if (_cache != null)
            {
                if (_cache.Enabled)
                {
                    string key = CreateCacheKey(RuleElementListDataSourceViewName);
                    Cache.Invalidate(key);
                }
            }
        }
        #endregion

        #region internal helpers about metadata
        /// <ilog.require property="XmlElement"/>
        /// <ilog.require property="ElementNamespace"/>
        internal protected XmlElement CreateXmlElement(DataRowView rowView)
        {
            string xml = rowView["XmlElement"] as string;
            if (!string.IsNullOrEmpty(xml))
            {
                RuleProperties properties = CreateProperties(rowView);
                if (properties != null)
                {
                    // use value set to serialize
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;

                    try
                    {
                        doc.LoadXml(xml);
                        XmlElement element = doc.DocumentElement;
                        properties.Serialize(element);
                        return element;
                    }
                    catch (Exception) { } // ignore errors from exisiting xml
                }
            }

            return null;
        }

        [CLSCompliant(false)]
        internal protected RuleProperties CreateProperties(DataRowView rowView)
        {
            string singletonName = rowView["ElementNamespace"] as string;
            if(singletonName == null)
                return null;

            RuleDataSourceHelper helper = new RuleDataSourceHelper(this);
            RuleModel ruleModel = helper.GetRuleModel();
            if (ruleModel != null)
            {
                // new rule artifact
                RuleArtifact artifact = ruleModel.CreateNewRuleArtifact(singletonName);
                RuleProperties properties = artifact.Properties;

                foreach (PropertyDescriptor prop in properties.GetProperties())
                {
                    string columnName = prop.Name.Substring(prop.Name.LastIndexOf(":") + 1);
                    if (rowView.Row.Table.Columns.Contains(columnName))
                    {
                        object value = rowView[columnName];
                        if (value == System.DBNull.Value)
                            value = null;
                        prop.SetValue(properties, value);
                    }
                }
                return properties;
            }
            return null;
        }

        internal protected DataTable CreateDataTable(object artifactNamespace)
        {
            if (artifactNamespace != null)
            {
                RuleDataSourceHelper helper = new RuleDataSourceHelper(this);
                RuleModel ruleModel = helper.GetRuleModel();
                if (ruleModel != null)
                {

                    // new rule artifact
                    RuleArtifact artifact = ruleModel.CreateNewRuleArtifact((string)artifactNamespace);
                    RuleProperties properties = artifact.Properties;
                    // create the datatable with all columns from properties
                    DataTable dataTable = new DataTable();
                    foreach (PropertyDescriptor prop in properties.GetProperties())
                    {
                        string columnName = prop.Name.Substring(prop.Name.LastIndexOf(":") + 1);
                        dataTable.Columns.Add(columnName, prop.PropertyType);
                    }
                    return dataTable;
                }
            }
            return null;
        }
        #endregion

		#region util
		/// <ilog.excluded/>
		internal static string ResolvePath(string path, string propertyName)
		{
			if (!string.IsNullOrEmpty(path))
			{
				if (File.Exists(path))
				{
					// Found the file
					return path;
				}
				else
				{
					var exePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
					if (File.Exists(exePath))
					{
						// Found the file relative to the application base directory.
						return exePath;
					}
					else
					{
						// Not found anywhere.
						throw new ArgumentException(string.Format(ILOG.Rules.Web.UI.Resources.WebStrings.RuleDataSource_CannotResolvePath, path,
							exePath), propertyName);
					}
				}
			}
			return null;
		}
		#endregion

		#endregion

		#region data

		private DataSourceCache _cache;

		#endregion
	}
}

#region commands

namespace ILOG.Rules.Web.Dtx.WebForms.Commands
{
    internal abstract class WebDTCommand : ILOG.Rules.Web.Dtx.WebForms.Commands.IWebDTCommand
    {
        public abstract bool ChangeContext{get;}
        public abstract bool Execute(DTContext dtContext, System.Web.UI.Page page);
        public virtual bool CanUndo { get; set; }
        public virtual void Undo(DTContext dtContext, System.Web.UI.Page page) { }
    }
}

#region Context writing

namespace ILOG.Rules.Web.Dtx.WebForms.Commands.ContextWriting
{
    using ILOG.Rules.Brl;
    using ILOG.Rules.Brl.Syntaxtree;
    using ILOG.Rules.Dt;
    using ILOG.Rules.Dt.Expression;
    using ILOG.Rules.Dt.Model.Expression;
    using ILOG.Rules.Dtx;
    using ILOG.Rules.Dtx.Commands;
    using ILOG.Rules.Dtx.Forms;
    using ILOG.Rules.Dtx.RuleTeamServer;
    using ILOG.Rules.Dt.Model.Common;
    using System.Web.UI;

    internal class EditBarSaveCommand : WebDTCommand
    {
        public EditBarSaveCommand(string newText, DTGridDescriptor selection)
        {
            _newText = newText;
            _selection = selection;
        }

        public override bool CanUndo { get { return true; } }

        public override bool Execute(DTContext dtContext, Page page)
        {
            DTGridDescriptor target = Utilities.GetMatrixDescriptor(_selection, dtContext);
            IlrDTExpressionText text = dtContext.Matrix.GetExpressionText(target);
            if (text != null)
            {
                _oldText = text.GetExpressionText();

                return ChangeExpressionText(dtContext, target, _newText);
            }
            return true;
        }

        private bool ChangeExpressionText(DTContext context, DTGridDescriptor target, string text)
        {
            if (target is DTCellDescriptor) // cell
            {
                DTCellDescriptor cellTarget = (DTCellDescriptor)target;

                if (target.ElementType == DTGridType.DTCAction || target.ElementType == DTGridType.DTAction)
                {
                    DTDefinition definition = context.Matrix.GetDefinition(cellTarget);
                    bool valid = IsValid(text, definition, false);
                    if (valid)
                    {
                        DTSetActionExpressionCommand command = new DTSetActionExpressionCommand(new PropertyTable(context.Matrix, _selection), context.Matrix.GetActionSet(cellTarget.RowIndex), cellTarget.ColumnIndex, text);
                        command.Execute();
                    }
                    else
                    {
                        // failure of command so don't do anything                            
                        context.Response.Add(new ErrorDialogResponse
                        {
                            Zone = UIEnum.EditBar,
                            Text = Localisation.ErrorDialogEditBarValidate,
                            Title = Localisation.ValidationFailed
                        });
                        return false;
                    }
                }
                else // condition
                {
                    DTDefinition definition = context.Matrix.GetDefinition(cellTarget);
                    bool valid = IsValid(text, definition, true);
                    if (valid)
                    {
                        DTSetConditionExpressionCommand command = new DTSetConditionExpressionCommand(new PropertyTable(context.Matrix, _selection), new PropertyCell(context.Matrix, cellTarget.RowIndex, cellTarget.ColumnIndex), text);
                        command.Execute();
                    }
                    else
                    {
                        // failure of command so don't do anything
                        context.Response.Add(new ErrorDialogResponse
                        {
                            Zone = UIEnum.EditBar,
                            Text = Localisation.ErrorDialogEditBarValidate,
                            Title = Localisation.ValidationFailed
                        });
                        return false;
                    }
                }
            }
            else if (target is DTColumnDescriptor)
            {
                DTDefinition def = context.Matrix.GetDefinition(target);
                if (target.ElementType == DTGridType.DTCondition)
                {
                    DTExpressionUtilities.NormalizeConditionDefinition(context.Document.ExpressionManager, ref text);
                }
                def.SetExpressionText(text, null);
            }
            return true;
        }

        public override void Undo(DTContext dtContext, Page page)
        {
            DTGridDescriptor target = Utilities.GetMatrixDescriptor(_selection, dtContext);
            ChangeExpressionText(dtContext, target, _oldText);
        }

        public override bool ChangeContext
        {
            get
            {
                return true;
            }
        }

        public bool IsValid(string text, DTDefinition definition, bool isCondition)
        {
            bool valid = false;
            if (definition != null)
            {
                IlrDTExpressionManager em = definition.ExpressionManager;
                string rule = isCondition ? "condition" : "simple-action";
                IlrSyntaxTree syntaxTree = em.Parse(text, rule,
                        em.CreateExpressionParserConfiguration());
                if (syntaxTree != null && syntaxTree.HasErrorRecovery() == false)
                {
                    ExpressionHelper.Error error = ExpressionHelper.CheckExpressionInstanceText(
                            definition.ExpressionDefinition.BrlExpressionDefinition, text, syntaxTree, null,
                            isCondition);
                    valid = (error == null);
                }
            }
            return valid;
        }
        readonly string _newText;
        readonly DTGridDescriptor _selection;
        string _oldText;
    }
}
#endregion

#endregion

#region Javascript includes

namespace ILOG.Rules.Web
{
    using System.Web.UI;
    using Rules.Web.UI.WebControls;

    internal sealed class JsIncludes
    {
        internal static void RegisterBalScripts(Page page)
        {
            if (page == null)
                return;

            if (page.ClientScript == null)
                return;

            const string resourceName = "ILOG.Rules.Web.ExtJs.ext-ilog.js";
            page.ClientScript.RegisterClientScriptResource(typeof(RuleEditor), resourceName);
            const string blxResourceName = "ILOG.Rules.Web.JsBuild.blx.js";
            page.ClientScript.RegisterClientScriptResource(typeof(RuleEditor), blxResourceName);
        }

        internal static void RegisterDtScripts(Page page)
        {
            if (page == null)
                return;

            if (page.ClientScript == null)
                return;

            const string resourceName = "ILOG.Rules.Web.JsBuild.dtx.js";
            page.ClientScript.RegisterClientScriptResource(typeof(RuleEditor), resourceName);
        }

        internal static string DtLoader
        {
            get
            {
                return Dtx.Script.Resource.loader;
            }
        }
    }
}

#region embeded java script resource
namespace ILOG.Rules.Web.Dtx.Script
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [DebuggerNonUserCode]
    [CompilerGenerated]
    internal class Resource
    {

        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resource()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("ILOG.Rules.Web.Dtx.Script.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up the localized loader script.
        /// </summary>
        internal static string loader
        {
            get
            {
                return ResourceManager.GetString("loader", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up the localized debug loader script.
        /// </summary>
        internal static string loader_debug
        {
            get
            {
                return ResourceManager.GetString("loader_debug", resourceCulture);
            }
        }
    }
}
#endregion

namespace ILOG.Rules.Web.Dtx.WebForms
{
    using System;
	using System.IO;
	using System.Web.UI;
	using System.Collections.Generic;
    using System.Text;
    using ILOG.Rules.Dtx;
	using System.Xml;

    using ILOG.Rules.Dt.Model.Expression;

    using ILOG.Rules.Dtx.Forms;
    using ILOG.Rules.Dtx.Commands;
    using ILOG.Rules.Dtx.RuleTeamServer;
    using ILOG.Rules.Dt.Expression;

	using System.Runtime.Serialization;

    using ILOG.Rules.Brl.Syntaxtree;
    using ILOG.Rules.Web.Dtx.WebForms;

	[KnownType(typeof(ExtToolBarTextField))]
	[KnownType(typeof(ExtToolBarButton))]
	[KnownType(typeof(ExtToolBarSeparator))]
	[KnownType(typeof(ExtToolBarInteractiveItem))]
	[KnownType(typeof(ExtToolBarToggleButton))]
    [DataContract]
    [KnownType(typeof(ExtToolBarIconButton))]
    internal abstract class ExtToolBarItem
    {
        [DataMember]
        protected ExtToolBarEnum Type;
    }

    [DataContract]
    internal class ExtToolBarSeparator : ExtToolBarItem
    {
        public ExtToolBarSeparator()
        {
            Type = ExtToolBarEnum.Separator;
        }
    }

    [DataContract]
    internal class ExtToolBarInteractiveItem : ExtToolBarItem
    {
        [DataMember]
        public ExtToolBarReference Id;
    }

    [DataContract]
    internal class ExtToolBarButton : ExtToolBarInteractiveItem
    {
        [DataMember]
        public string Icon;

        [DataMember]
        public string Tooltip;
    }

    [DataContract]
    internal class ExtToolBarIconButton : ExtToolBarButton
    {
        [DataMember]
        public string DisabledIcon;
        
        public ExtToolBarIconButton()
        {
            Type = ExtToolBarEnum.IconButton;                
        }
    }

    [DataContract]
    internal class ExtToolBarToggleButton : ExtToolBarButton
    {
        public ExtToolBarToggleButton()
        {
            Type = ExtToolBarEnum.ToggleButton;
        }
    }

    internal abstract class ZoneChild : ILOG.Rules.Web.Dtx.WebForms.IRendering
    {
        #region Members
        protected readonly DTContext dtContext;
        protected readonly UIEnum zone;
        #endregion

        #region Ctor
        protected ZoneChild(DTContext context, UIEnum zone)
        {
            dtContext = context;
            this.zone = zone;
        }
        #endregion

        #region Render
        public abstract void Render(HtmlTextWriter writer, System.Web.UI.Page page);
        #endregion

        #region Common Code
        protected static string GetUrl(Page page, string resourceName)
        {
            return HControl.GetUrl(page, resourceName);
        }
        #endregion

        public virtual ZoneModelUpdateResponse Update(Page page)
        {
            return new ZoneModelUpdateResponse
            {
                Html = GetHtml(page),
                Zone = zone
            };
        }

        public virtual ZoneModelInitResponse Init(Page page)
        {
            return new ZoneModelInitResponse
            {
                Zone = zone,
                Visible = dtContext.InitVisible(zone),
                ZoneId = dtContext.ZoneManager.ContainerId(zone),
                Html = GetHtml(page),
                IsPanel = false
            };
        }

        private string GetHtml(Page page)
        {
            StringBuilder sb = new StringBuilder();
            using (HtmlTextWriter htmlWriter = new HtmlTextWriter(new StringWriter(sb)))
            {
                Render(htmlWriter, page);
            }
            return sb.ToString();
        }
    }
}
#endregion
