/*
 * Defines the data-contract response messages. Each subclass constructor stamps the inherited
 * action code with its own ClientEnum value, so the serialized object carries its kind alongside
 * its fields. ZoneModelResponse keeps its optional values in a dictionary keyed by a private enum.
 * Only the properties whose setters were called end up in the serialized Properties map; most of
 * them can only be written. The zone init and update responses add nothing to that storage except
 * their action code.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ILOG.Rules.Web.Dtx.WebForms
{
    [DataContract]
    [KnownType(typeof(RuleEditorResponse))]
    class RuleEditorResponse : BaseResponse
    {
        /// <summary>
        /// Plain payload fields of the rule-editor response; both are serialized as set, and both
        /// stay null unless a caller assigns them.
        /// </summary>
        [DataMember]
        public string Output;
        [DataMember]
        public string CallerId;

        public RuleEditorResponse()
        {
            actiontype = ClientEnum.RuleEditor;
        }

    }

    /// <summary>
    /// Carries no fields of its own, so its serialized form holds only the action code.
    /// </summary>
    [DataContract]
    [KnownType(typeof(CacheLostResponse))]
    class CacheLostResponse : BaseResponse
    {
        public CacheLostResponse()
        {
            actiontype = ClientEnum.CacheLost;
        }
    }

    [DataContract]
    [KnownType(typeof(ErrorDialogResponse))]
    class ErrorDialogResponse : BaseResponse
    {
        /// <summary>
        /// The constructor sets only the action code; Text, Zone and Title keep their defaults
        /// until the caller assigns them.
        /// </summary>
        public ErrorDialogResponse()
        {
            actiontype = ClientEnum.ErrorDialog;
        }
        [DataMember]
        public string Text;
        [DataMember]
        public UIEnum Zone;
        [DataMember]
        public string Title;
    }
/// <summary>
/// Like CacheLostResponse, it carries only the action code.
/// </summary>
[DataContract]
    [KnownType(typeof(InitDoneResponse))]
    class InitDoneResponse : BaseResponse
    {
        public InitDoneResponse()
        {
            actiontype = ClientEnum.InitDone;
        }
    }

/// <summary>
/// Carries only the action code set in the constructor.
/// </summary>
[DataContract]
    [KnownType(typeof(ResumeResponse))]
    class ResumeResponse : BaseResponse
    {
        public ResumeResponse()
        {
            actiontype = ClientEnum.Resume;
        }
    }

[DataContract]
    [KnownType(typeof(ZoneModelResponse))]
    class ZoneModelResponse : BaseResponse
    {
        /// <summary>
        /// The dictionary has to exist before any setter runs, because every setter writes into it.
        /// A key is added only when its setter is called, so an unset property is missing from the
        /// serialized map rather than sent with a default value.
        /// </summary>
        public ZoneModelResponse()
        {
            Properties = new Dictionary<ZonePropertyEnum, object>();
        }
        [DataMember]
        public UIEnum Zone;

        /// <summary>
        /// The explicit numbers 1 to 20 are the dictionary keys. Each public property below reads
        /// or writes exactly one of these slots.
        /// </summary>
        private enum ZonePropertyEnum : int
        {
            Visible = 1,
            ZoneId = 2,
            Html = 3,
            IsPanel = 4,
            PanelCollapse = 5,
            PanelContentId = 6,
            PanelTitleId = 7,
            PanelTitle = 8,
            ToolBarData = 9,
            ToolBarId = 10,
            ToolBarEnabled = 11,
            RuleEditorId = 12,
            RuleEditorHtml = 13,
            RuleEditorParams = 14,
            PanelContent = 15,
            ErrorList = 16,
            ProblemListHeader = 17,
            ProblemListFooter = 18,
            ProblemListResources = 19,
            PropertyGridList = 20
        }
        /// <summary>
        /// The field is private but marked as a data member, so it is still serialized. Assigning a
        /// property a second time overwrites its earlier entry, because the setters use the indexer
        /// rather than Add.
        /// </summary>
        [DataMember]
        private Dictionary<ZonePropertyEnum, object> Properties;
        public bool Visible { set { Properties[ZonePropertyEnum.Visible] = value; } }
        public string ZoneId { set { Properties[ZonePropertyEnum.ZoneId] = value; } }
        public string Html { set { Properties[ZonePropertyEnum.Html] = value; } }
        public bool IsPanel { set { Properties[ZonePropertyEnum.IsPanel] = value; } }
        public bool PanelCollapse { set { Properties[ZonePropertyEnum.PanelCollapse] = value; } }
        public string PanelContentId { set { Properties[ZonePropertyEnum.PanelContentId] = value; } }
        public string PanelTitleId { set { Properties[ZonePropertyEnum.PanelTitleId] = value; } }
        public string PanelTitle { set { Properties[ZonePropertyEnum.PanelTitle] = value; } }
        public string ToolBarData { set { Properties[ZonePropertyEnum.ToolBarData] = value; } }
        public string ToolBarId { set { Properties[ZonePropertyEnum.ToolBarId] = value; } }
        public bool ToolBarEnabled { set { Properties[ZonePropertyEnum.ToolBarEnabled] = value; } }
        public string RuleEditorId { set { Properties[ZonePropertyEnum.RuleEditorId] = value; } }
        public string RuleEditorHtml { set { Properties[ZonePropertyEnum.RuleEditorHtml] = value; } }
        /// <summary>
        /// Unlike PanelContent and PropertyGridList, this getter checks for the key first, so it
        /// returns null when the property was never set instead of throwing.
        /// </summary>
        public string RuleEditorParams
        {
            get
            {
                if (Properties.ContainsKey(ZonePropertyEnum.RuleEditorParams)) return (string)Properties[ZonePropertyEnum.RuleEditorParams];
                return null;
            }
            set { Properties[ZonePropertyEnum.RuleEditorParams] = value; }
        }
        /// <summary>
        /// Reading requires the setter to have run first; otherwise the dictionary indexer throws
        /// KeyNotFoundException.
        /// </summary>
        public string PanelContent
        {
            get
            {
                return (string)Properties[ZonePropertyEnum.PanelContent];
            }
            set { Properties[ZonePropertyEnum.PanelContent] = value; }
        }
        public string ErrorList { set { Properties[ZonePropertyEnum.ErrorList] = value; } }
        public string ProblemListHeader { set { Properties[ZonePropertyEnum.ProblemListHeader] = value; } }
        public string ProblemListFooter { set { Properties[ZonePropertyEnum.ProblemListFooter] = value; } }
        /// <summary>
        /// Stores the object itself rather than a string, so its serialized form depends on how
        /// ProblemListResources is itself serialized.
        /// </summary>
        public ProblemListResources ProblemListResources { set { Properties[ZonePropertyEnum.ProblemListResources] = value; } }
        /// <summary>
        /// As with PanelContent, the getter indexes directly and throws KeyNotFoundException if
        /// this property was never assigned.
        /// </summary>
        public string PropertyGridList
        {
            get
            {
                return (string)Properties[ZonePropertyEnum.PropertyGridList];
            }
            set { Properties[ZonePropertyEnum.PropertyGridList] = value; }
        }
    }
    
    [DataContract]
    [KnownType(typeof(ZoneModelUpdateResponse))]
    class ZoneModelUpdateResponse : ZoneModelResponse
    {

        /// <summary>
        /// The base constructor runs first and creates Properties; this one then marks the response
        /// as a zone update.
        /// </summary>
        public ZoneModelUpdateResponse()
        {
            actiontype = ClientEnum.UpdateZoneModel;
        }


    }

[DataContract]
    [KnownType(typeof(ZoneModelInitResponse))]
    class ZoneModelInitResponse : ZoneModelResponse
    {

        /// <summary>
        /// Same storage as the update response; only the action code differs, marking an initial
        /// zone load.
        /// </summary>
        public ZoneModelInitResponse()
        {
            actiontype = ClientEnum.InitZoneModel;
        }
    }
}
