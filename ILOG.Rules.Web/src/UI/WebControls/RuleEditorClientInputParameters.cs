/*
 * Gathers a rule editor's client settings into one data contract so they serialize together in a
 * single object graph. These include field ids, initial text, URLs, read-only and completion
 * flags, decision-table context, culture and resources. CultureInformation and RuleEditorResources
 * are serialized nested within it.
 */
namespace ILOG.Rules.Web.UI.WebControls
{
    using System;
    using System.Runtime.Serialization;

    using ILOG.Rules.Web.UI.WebControls.Resources;
    using ILOG.Rules.Web.Dtx.WebForms;

    [DataContract]
    internal class RuleEditorClientInputParameters {
        [DataMember]
        internal string EditorFieldId;

        /// <summary>
        /// Starts as an empty string rather than null, as do InitialText and StyleSheetUrl.
        /// </summary>
        [DataMember]
        internal string PbListFieldId = "";

        [DataMember]
        internal string InitialText = "";

        [DataMember]
        internal string[] InitialTooltips;

        [DataMember]
        internal string CustomFieldKey;

        [DataMember]
        internal string CustomFieldReference;

        [DataMember]
        internal string StyleSheetUrl = "";

        /// <summary>
        /// Copied from RuleEditor._httpHandlerUrl when the object is constructed.
        /// </summary>
        [DataMember]
        internal string ServiceUrl = RuleEditor._httpHandlerUrl;

        [DataMember]
        internal string SpecificUrlForSaveRequests;

        [DataMember]
        internal bool IsEmbeddedInDT;


        [DataMember]
        internal bool IsReadOnly;

        /// <summary>
        /// Along with AutoCompletionEnabledAtStartup, UseSentenceCompletion and IsMultiline, this
        /// starts true, while every other bool here starts false.
        /// </summary>
        [DataMember]
        internal bool IsAspNetCallbackHandlerAvailable = true;

        [DataMember]
        internal CultureInformation Culture;

        [DataMember]
        internal Guid DtFieldId;

        [DataMember]
        internal RuleEditorConfig DtEditionContext;

        [DataMember]
        internal string[] FrozenRegions;

        [DataMember]
        internal bool DataCacheEnabled;

        [DataMember]
        internal Guid DtSessionId;

        [DataMember]
        internal string DtDescriptor;

        [DataMember]
        internal bool AutoCompletionEnabledAtStartup = true;

        [DataMember]
        internal bool UseSentenceCompletion = true;

        [DataMember]
        internal bool IsMultiline = true;

        [DataMember]
        internal RuleEditorResources Resources;

        [DataMember]
        internal string SelfVariableId;
    }
}
