using System.Globalization;

namespace ILOG.Rules.Web.UI
{
  /// <summary>
  /// Supplies a value editor's client script either inline or as an include for a given culture,
  /// along with the client class name the page uses.
  /// </summary>
  public interface IClientScriptValueEditorProvider 
  {
    /// <summary>
    /// Gets the client script of the value editor.
    /// </summary>
    /// <param name="culture">
    /// The target culture.
    /// </param>
    /// <param name="addScriptTags">True iff the client script should be wraped inside a
    /// script tag.
    /// </param>
    /// <returns>
    /// A string of script to be included inline in the page.
    /// </returns>
    string GetClientScriptBlock(CultureInfo culture, bool addScriptTags);

    /// <summary>
    /// The culture lets each language return its own include.
    /// </summary>
    string GetClientScriptInclude(CultureInfo culture);

    /// <summary>
    /// Names the client-side class; it must match a class defined by the script this provider
    /// returns.
    /// </summary>
    string ClientScriptClassName
    {
      get;
    }
  }
}
