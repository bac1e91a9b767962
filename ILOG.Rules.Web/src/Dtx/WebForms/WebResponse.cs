/*
 * Defines the data-contract objects that the decision-table web editor returns as JSON.
 * UpdateResponse keeps only the properties a caller has set, in a dictionary keyed by a private
 * enum, so its serialized form carries just those entries. Its KnownType list lets the serializer
 * handle the object values stored there. InitResponse carries identifiers for the loaded table and
 * handler. The remaining types are nested payloads: toolbar buttons, zone key/value pairs, panel
 * icons and tooltips, localized labels and status-bar element ids. Each response constructor sets
 * its action type.
 */
using ILOG.Rules.Dtx.Forms;
using ILOG.Rules.Web.Dtx.WebForms.Commands.ContextReading;
using ILOG.Rules.Web.Dtx.WebForms.Commands.ContextWriting;
using static ILOG.Rules.Web.UI.Utilities;
using ILOG.Rules.Dtx.RuleTeamServer;
using System;
using System.Collections.Generic;
using System.Resources;
using System.Runtime.Serialization;

namespace ILOG.Rules.Web.Dtx.WebForms
{
	/// <summary>
	/// Properties holds values typed as object. The DataContract serializer accepts a non-primitive
	/// value there only if its type is declared as known, so each new property type needs an entry
	/// here.
	/// </summary>
	[DataContract]
	[KnownType(typeof(UpdateResponse))]
	[KnownType(typeof(IEnumerable<ToolBarItem>))]
	[KnownType(typeof(IEnumerable<ZoneItem>))]
	[KnownType(typeof(Labels))]
	[KnownType(typeof(List<bool>))]
	[KnownType(typeof(List<string>))]
	[KnownType(typeof(StatusBarData))]
	[KnownType(typeof(PanelData))]
	[KnownType(typeof(FormatValueUpdate))]
	internal class UpdateResponse : BaseResponse
	{
		/// <summary>
		/// Enum values are serialized as numbers, so these numbers are the keys the client
		/// receives. Message is 1 and the values count up to Selection at 19. CurrentValue is fixed
		/// at 21, leaving 20 unused, and the count then continues to ToolBarConfig at 32. Inserting
		/// or reordering members shifts every later key.
		/// </summary>
		private enum PropertyEnum
		{
			Message = 1,
			ConditionCount,
			FirstRowIndex,
			LastRowIndex,
			PageSize,
			AllowPaging,
			CurrentPage,
			PageCount,
			ReadOnly,
			WriterSeq,
			ActivateOtherwise,
			SaveSeq,
			SelectionList,
			ZoneIds,
			ContextMenuList,
			StatusBarInfo,
			PanelData,
			Labels,
			Selection,
			CurrentValue = 21,
			CellDisplayText,
			StandardValues,
			ColumnReadOnly,
			UndoEnabled,
			RedoEnabled,
			ReadOnlyCells,
			Exception,
			Debug,
			PreConditionsReadOnly,
			StructureReadOnly,
			ToolBarConfig,
		}

		/// <summary>
		/// Only entries whose setters have run are present. Reading a property that was never set
		/// throws KeyNotFoundException. The value-type getters unbox with a cast, so each entry
		/// must hold the type its property declares.
		/// </summary>
		[DataMember]
		private Dictionary<PropertyEnum, object> Properties;

		public string Message
		{
			get { return (string)Properties[PropertyEnum.Message]; }
			set { Properties[PropertyEnum.Message] = value; }
		}

		public int ConditionCount
		{
			get { return (int)Properties[PropertyEnum.ConditionCount]; }
			set { Properties[PropertyEnum.ConditionCount] = value; }
		}

		public int FirstRowIndex 
		{
			get { return (int)Properties[PropertyEnum.FirstRowIndex]; }
			set { Properties[PropertyEnum.FirstRowIndex] = value; }
		}

		public int LastRowIndex
		{
			get { return (int)Properties[PropertyEnum.LastRowIndex]; }
			set { Properties[PropertyEnum.LastRowIndex] = value; }
		}

		public int PageSize
		{
			get { return (int)Properties[PropertyEnum.PageSize]; }
			set { Properties[PropertyEnum.PageSize] = value; }
		}

		public bool AllowPaging
		{
			get { return (bool)Properties[PropertyEnum.AllowPaging]; }
			set { Properties[PropertyEnum.AllowPaging] = value; }
		}

		public int CurrentPage
		{
			get { return (int)Properties[PropertyEnum.CurrentPage]; }
			set { Properties[PropertyEnum.CurrentPage] = value; }
		}

		public int PageCount
		{
			get { return (int)Properties[PropertyEnum.PageCount]; }
			set { Properties[PropertyEnum.PageCount] = value; }
		}

		public bool ReadOnly
		{
			get { return (bool)Properties[PropertyEnum.ReadOnly]; }
			set { Properties[PropertyEnum.ReadOnly] = value; }
		}

		public int WriterSeq
		{
			get { return (int)Properties[PropertyEnum.WriterSeq]; }
			set { Properties[PropertyEnum.WriterSeq] = value; }
		}

		public bool ActivateOtherwise
		{
			get { return (bool)Properties[PropertyEnum.ActivateOtherwise]; }
			set { Properties[PropertyEnum.ActivateOtherwise] = value; }
		}

		public int SaveSeq
		{
			get { return (int)Properties[PropertyEnum.SaveSeq]; }
			set { Properties[PropertyEnum.SaveSeq] = value; }
		}

		public List<string> SelectionList
		{
			get { return (List<string>)Properties[PropertyEnum.SelectionList]; }
			set { Properties[PropertyEnum.SelectionList] = value; }
		}

		public string ZoneIds
		{
			get { return (string)Properties[PropertyEnum.ZoneIds]; }
			set { Properties[PropertyEnum.ZoneIds] = value; }
		}

		public string ContextMenuList
		{
			get { return (string)Properties[PropertyEnum.ContextMenuList]; }
			set { Properties[PropertyEnum.ContextMenuList] = value; }
		}

		public StatusBarData StatusBarInfo
		{
			get { return (StatusBarData)Properties[PropertyEnum.StatusBarInfo]; }
			set { Properties[PropertyEnum.StatusBarInfo] = value; }
		}

		public PanelData PanelData
		{
			get { return (PanelData)Properties[PropertyEnum.PanelData]; }
			set { Properties[PropertyEnum.PanelData] = value; }
		}

		public Labels Labels
		{
			get { return (Labels)Properties[PropertyEnum.Labels]; }
			set { Properties[PropertyEnum.Labels] = value; }
		}

		public string Selection
		{
			get { return (string)Properties[PropertyEnum.Selection]; }
			set { Properties[PropertyEnum.Selection] = value; }
		}

		/// <summary>
		/// No cast is applied, so any object can be stored. GetEditValueCommand stores a string
		/// here.
		/// </summary>
		public object CurrentValue
		{
			get { return Properties[PropertyEnum.CurrentValue]; }
			set { Properties[PropertyEnum.CurrentValue] = value; }
		}

		public FormatValueUpdate CellDisplayText
		{
			get { return (FormatValueUpdate)Properties[PropertyEnum.CellDisplayText]; }
			set { Properties[PropertyEnum.CellDisplayText] = value; }
		}

		public List<string> StandardValues
		{
			get { return (List<string>)Properties[PropertyEnum.StandardValues]; }
			set { Properties[PropertyEnum.StandardValues] = value; }
		}

		public List<bool> ColumnReadOnly
		{
			get { return (List<bool>)Properties[PropertyEnum.ColumnReadOnly]; }
			set { Properties[PropertyEnum.ColumnReadOnly] = value; }
		}

		public bool UndoEnabled
		{
			get { return (bool)Properties[PropertyEnum.UndoEnabled]; }
			set { Properties[PropertyEnum.UndoEnabled] = value; }
		}

		public bool RedoEnabled
		{
			get { return (bool)Properties[PropertyEnum.RedoEnabled]; }
			set { Properties[PropertyEnum.RedoEnabled] = value; }
		}

		public List<string> ReadOnlyCells
		{
			get { return (List<string>)Properties[PropertyEnum.ReadOnlyCells]; }
			set { Properties[PropertyEnum.ReadOnlyCells] = value; }
		}

		public string Exception
		{
			get { return (string)Properties[PropertyEnum.Exception]; }
			set { Properties[PropertyEnum.Exception] = value; }
		}

		public bool Debug
		{
			get { return (bool)Properties[PropertyEnum.Debug]; }
			set { Properties[PropertyEnum.Debug] = value; }
		}

		public bool PreConditionsReadOnly
		{
			get { return (bool)Properties[PropertyEnum.PreConditionsReadOnly]; }
			set { Properties[PropertyEnum.PreConditionsReadOnly] = value; }
		}

		public bool StructureReadOnly
		{
			get { return (bool)Properties[PropertyEnum.StructureReadOnly]; }
			set { Properties[PropertyEnum.StructureReadOnly] = value; }
		}

		public string ToolBarConfig
		{
			get { return (string)Properties[PropertyEnum.ToolBarConfig]; }
			set { Properties[PropertyEnum.ToolBarConfig] = value; }
		}

		/// <summary>
		/// The dictionary starts empty, so a fresh response serializes only the action type until
		/// properties are set.
		/// </summary>
		public UpdateResponse()
		{
			actiontype = ClientEnum.UpdateModel;
			Properties = new Dictionary<PropertyEnum, object>();
		}
	}

	[DataContract]
	[KnownType(typeof(InitResponse))]
	internal class InitResponse : BaseResponse
	{
		[DataMember]
		public string ArtifactGuid;
		[DataMember]
		public string SessionGuid;
		[DataMember]
		public string TableCoreId;
		[DataMember]
		public string HandlerUrl;

		/// <summary>
		/// The identifier fields stay null until the caller assigns them.
		/// </summary>
		public InitResponse()
		{
			actiontype = ClientEnum.InitModel;
		}
	}

	#region Classes to build Json response
	/// <summary>
	/// Both icons are sent together with Enabled, along with the button id and tooltip.
	/// </summary>
	[DataContract]
	internal class ToolBarItem
	{
		[DataMember]
		public bool Enabled;
		[DataMember]
		public string EnabledIcon;
		[DataMember]
		public string DisabledIcon;
		[DataMember]
		public ToolBarButtonId ButtonId;
		[DataMember]
		public string Tooltip;
	}

	[DataContract]
	internal class ZoneItem
	{
		[DataMember]
		public string Key;
		[DataMember]
		public string Value;
	}

	[DataContract]
	internal class PanelData
	{
		[DataMember]
		public string CollapseIcon;
		[DataMember]
		public string CollapseToolTip;
		[DataMember]
		public string ExpandIcon;
		[DataMember]
		public string ExpandToolTip;
		[DataMember]
		public string CloseIcon;
		[DataMember]
		public string CloseToolTip;
	}

	/// <summary>
	/// The field initializers read each string from Localisation when an instance is created.
	/// </summary>
	[DataContract]
	internal class Labels
	{
		[DataMember]
		public string Error = Localisation.StatusBarError;
		[DataMember]
		public string Errors = Localisation.StatusBarErrors;
		[DataMember]
		public string Warning = Localisation.StatusBarWarning;
		[DataMember]
		public string Warnings = Localisation.StatusBarWarnings;
		[DataMember]
		public string NoResponseFromServer = Localisation.NoResponseFromServer;
		[DataMember]
		public string ReadOnly = Localisation.ReadOnly;
		[DataMember]
		public string Loading = Localisation.Loading;
		[DataMember]
		public string PropertyEdit = Localisation.PropertyEdit;
		[DataMember]
		public string PropertyInvalid = Localisation.PropertyInvalidValue;
	}
	#endregion

	#region Json values holders
	[DataContract]
	internal class StatusBarData
	{
		[DataMember]
		public string messageId;
		[DataMember]
		public string modeId;
		[DataMember]
		public string saveInProgressMessage;
		/// <summary>
		/// The message and mode ids come from StatusBar, keyed by the context's EditorClientId. The
		/// saving message is read from Localisation.
		/// </summary>
		public StatusBarData(DTContext context)
		{
			messageId = StatusBar.GetMessageId(context.EditorClientId);
			modeId = StatusBar.GetModeId(context.EditorClientId);
			saveInProgressMessage = Localisation.DocumentSaving;
		}
	}
	#endregion
}
