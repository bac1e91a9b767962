/*
 * Carries a selection string and its display text as a data-contract struct with both fields
 * serialized.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ILOG.Rules.Web.Dtx.WebForms.Commands.ContextWriting
{
  [KnownType(typeof(FormatValueUpdate))]
  [DataContract]
  struct FormatValueUpdate
  {
    [DataMember]
    public string Selection;
    [DataMember]
    public string DisplayText;
  }
}
