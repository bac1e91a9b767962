namespace ILOG.Rules.Web.UI.WebControls
{
    using System.Runtime.Serialization;
    using System.Collections.Generic;

    /// <remarks>
    /// Used for the serialization of the toolbar's resources.
    /// The toolbar's resources are stored in a collection of key-value pairs.
    /// </remarks>
    [DataContract]
    internal class RuleEditorToolbarResources {
        /// <summary>
        /// A list of pairs is used because it serializes as a plain sequence; duplicate keys are
        /// not rejected here.
        /// </summary>
        [DataMember]
        internal List<KeyValuePair<string, string>> KeyValuePairs;    
    }
}
