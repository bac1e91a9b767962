using System.Xml.Serialization;

namespace ILOG.Rules.Web.Blx.WebForms
{
  /// <summary>
  /// Members are numbered from 1, so a default or unset value of 0 matches neither script type.
  /// </summary>
  [System.Runtime.Serialization.DataContractAttribute]
  enum ValueEditorScriptType
  {
    /// <summary>
    /// script provided through a property of the control
    /// </summary>
    FullScript = 1,
    /// <summary>
    /// Script is to be loaded from its Url
    /// </summary>
    ScriptUrl
  }
}
