/*
 * Wraps resource strings in a data contract so they serialize as a key-value list.
 */
namespace ILOG.Rules.Web.UI.WebControls
{
    using System.Runtime.Serialization;
    using System.Collections.Generic;

    [DataContract]
    internal class RuleEditorResources
    {
        [DataMember]
        internal List<KeyValuePair<string, string>> KeyValuePairs;    
    }
}
