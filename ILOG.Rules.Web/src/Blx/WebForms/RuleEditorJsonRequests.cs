/*
 * Data contracts for the JSON messages the rule editor client sends to the server.
 * RuleEditorClientCallbackServerRequest pairs a request type with its body, which is kept as an
 * unparsed string. RuleEditorServerRequest holds the fields every request shares, and each
 * subclass adds the fields for one kind of request. When the data contract serializer fills these
 * objects, no constructor runs, so members come only from the JSON. When code builds a request
 * with a constructor, any member that constructor does not assign keeps its default value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace ILOG.Rules.Web.Blx.WebForms
{
    /// <summary>
    /// Used to deserialize request from client on 'beforeEditorClientCallback'.
    /// </summary>
    [DataContract]
    internal class RuleEditorClientCallbackServerRequest
    {
        /// <summary>
        /// Arrives alongside RequestBody, so a reader can see the kind of request before it does
        /// anything with the body text.
        /// </summary>
        [DataMember]
        public RuleEditorServerRequestType RequestType;

        /// <summary>
        /// Kept as a plain string; this class does not decide which request type the body maps to.
        /// </summary>
        [DataMember]
        public string RequestBody;

    }


    /// <summary>
    /// Base class for all the parameters in a callback request.
    /// </summary>
    [DataContract]
    internal class RuleEditorServerRequest
    {
        /// <summary>
        /// Repeats the type carried by the outer callback request, so a deserialized request still
        /// knows its own kind.
        /// </summary>
        [DataMember]
        public RuleEditorServerRequestType RequestType;

        [DataMember]
        public string TimeStamp;

        [DataMember]
        public string EditorControlReference;

        /// <summary>
        /// None of the constructors in this file assign this member, so it stays null unless the
        /// JSON or a caller supplies it.
        /// </summary>
        [DataMember]
        public string EditorClientInstanceReference;

        /// <summary>
        /// Each entry is a string array; nothing in this file fixes its length or meaning.
        /// </summary>
        [DataMember]
        public List<string[]> CustomArgs;

        /// <summary>
        /// Assigns four of the five shared members. EditorClientInstanceReference is left
        /// untouched.
        /// </summary>
        public RuleEditorServerRequest(RuleEditorServerRequestType requestType,
               string timestamp, string editorControlReference, List<string[]> customArgs)
        {
            RequestType = requestType;
            TimeStamp = timestamp;
            EditorControlReference = editorControlReference;
            CustomArgs = customArgs;
        }
    }

    #region serverrequests...

    [DataContract]
    internal class RuleEditorServerRequestRefreshEditor : RuleEditorServerRequest
    {
        [DataMember]
        public string RuleText;

        /// <summary>
        /// DtFieldId, DtSessionId and DtEditionContext are declared as object, so their runtime
        /// type depends on what the serializer reads or what the caller assigns.
        /// </summary>
        [DataMember]
        public object DtFieldId;

        [DataMember]
        public object DtSessionId;

        [DataMember]
        public object DtEditionContext;

        /// <summary>
        /// Not set by the constructor, so it is null unless the JSON or a caller supplies it.
        /// </summary>
        [DataMember]
        public string[] FrozenRegions;

        [DataMember]
        public string DtDescriptor;

        /// <summary>
        /// Not set by the constructor, so it stays false unless the JSON or a caller sets it.
        /// </summary>
        [DataMember]
        public bool DataCacheEnabled;


        /// <summary>
        /// Sets only RuleText beyond the base fields. The Dt* members, FrozenRegions, DtDescriptor
        /// and DataCacheEnabled keep their defaults.
        /// </summary>
        public RuleEditorServerRequestRefreshEditor(RuleEditorServerRequestType requestType,
            string timestamp, string editorControlReference,
            List<string[]> customArgs, string ruleText)
            : base(requestType, timestamp, editorControlReference, customArgs)
        {
            RuleText = ruleText;
        }
    }

    [DataContract]
    internal class RuleEditorServerRequestSaveRule : RuleEditorServerRequest
    {

        [DataMember]
        public string RuleText;

        public RuleEditorServerRequestSaveRule(RuleEditorServerRequestType requestType,
            string timestamp, string editorControlReference,
            List<string[]> customArgs, string ruleText)
            : base(requestType, timestamp, editorControlReference, customArgs)
        {
            RuleText = ruleText;
        }
    }

    [DataContract]
    internal class RuleEditorServerRequestGetPredictions : RuleEditorServerRequest
    {
        [DataMember]
        public string RuleText;

        /// <summary>
        /// TextRangeStart and TextRangeEnd hold the start and end values of a range passed with
        /// RuleText; the constructor maps startTextRange and endTextRange onto them in that order.
        /// </summary>
        [DataMember]
        public int TextRangeStart;

        [DataMember]
        public int TextRangeEnd;

        [DataMember]
        public string PlaceHolderConcept;

        [DataMember]
        public bool SentenceCompletion;

        [DataMember]
        public object DtFieldId;

        [DataMember]
        public object DtSessionId;

        [DataMember]
        public object DtEditionContext;

        [DataMember]
        public string DtDescriptor;

        [DataMember]
        public bool DataCacheEnabled;

        /// <summary>
        /// The Dt* members, PlaceHolderConcept, DtDescriptor and DataCacheEnabled are not set here
        /// and keep their defaults.
        /// </summary>
        public RuleEditorServerRequestGetPredictions(RuleEditorServerRequestType requestType,
            string timestamp, string editorControlReference,
            List<string[]> customArgs,
            string ruleText, int startTextRange, int endTextRange,
            bool useSentenceCompletion)
            : base(requestType, timestamp, editorControlReference, customArgs)
        {
            RuleText = ruleText;
            TextRangeStart = startTextRange;
            TextRangeEnd = endTextRange;
            SentenceCompletion = useSentenceCompletion;
        }
    }

    [DataContract]
    internal class RuleEditorServerRequestGetValueEditor : RuleEditorServerRequest
    {
        /// <summary>
        /// The key arrives as a string and is not checked in this class.
        /// </summary>
        [DataMember]
        public string ValueEditorKey;

        public RuleEditorServerRequestGetValueEditor(RuleEditorServerRequestType requestType,
                string timestamp, string editorControlReference, List<string[]> customArgs,
                string valueEditorKey)
            : base(requestType, timestamp, editorControlReference, customArgs)
        {
            ValueEditorKey = valueEditorKey;
        }
    }

    #endregion
}
