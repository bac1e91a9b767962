/*
 * Supplies a loader with the business object model, rule model, culture and a RuleParser.
 * GetRuleParser builds or fetches the parser once and returns the same one until ReleaseParser
 * clears it. With caching on, it locks a parser from the shared RuleParserCache under a key that
 * KeyGenerator derives from the definition. For that call only, it subscribes to the cache's
 * NewRuleParser event so a missing entry is built by CreateParser. The thread-static
 * _parserRequester lets only the requesting instance answer that event. ReleaseParser unlocks the
 * cached parser, so each GetRuleParser with caching should be paired with it.
 */
using System;
using System.Globalization;
using System.Xml;
using ILOG.Rules.BusinessModel;
using ILOG.Rules.Model;
using ILOG.Rules.Parser;
using ILOG.Rules.Parser.Caching;
using ILOG.Rules.Xml;
namespace ILOG.Rules.Web.UI
{
  class LoaderEnvironment : ILoaderEnvironment
  {
    readonly CultureInfo _defaultCulture;
    readonly BomModel _bomModel;
    readonly RuleModel _ruleModel;
    /// <summary>
    /// Set by GetRuleParser; CreateParser uses it, falling back to the constructor culture while it
    /// is null.
    /// </summary>
    CultureInfo _currentCulture;

    public LoaderEnvironment(BomModel bomModel, RuleModel ruleModel, CultureInfo cu)
    {
      _defaultCulture = cu;
      _bomModel = bomModel;
      _ruleModel = ruleModel;
      // The key generator is bound to the BOM and the constructor culture.
      _generator = new KeyGenerator(_bomModel, _defaultCulture);
    }

    #region Properties

    /// <summary>
    /// Defines if we use the RuleParser cache or create the parser directly.
    /// </summary>
    public bool EnableCaching
    { get; set; }

    #endregion
    #region Methods

    /// <summary>
    /// Always returns the constructor culture, even after GetRuleParser received a different one.
    /// </summary>
    public CultureInfo CurrentCulture
    {
      get
      {
        return _defaultCulture;
      }
    }

    public BomModel BusinessObjectModel
    {
      get
      {
        return _bomModel;
      }
    }

    private string _parserKey;
    private LockHandle _lockHandle;
    private bool _hasLock;
    private RuleParser _ruleParser;
    private readonly KeyGenerator _generator;
    /// <summary>
    /// Each thread sees its own value; it is set only while GetAndLock runs, so a NewRuleParser
    /// handler can tell whether its instance made the request.
    /// </summary>
    [ThreadStatic]
    private static LoaderEnvironment _parserRequester;

    /// <summary>
    /// The first call's culture and definition decide the parser; later calls return the stored
    /// parser and ignore their arguments until ReleaseParser clears it (with caching only).
    /// </summary>
    public RuleParser GetRuleParser(CultureInfo ci, String definition)
    {
      if (_ruleParser != null)
      {
        return _ruleParser;
      }
      _currentCulture = ci;
      RuleParser ruleParser;
      if (EnableCaching)
      {
        _parserKey = _generator.GetUniqueID(definition);
        var cache = RuleParserCache.DefaultCache;
        _parserRequester = this;
        cache.NewRuleParser += NewRuleParser;
        ruleParser = cache.GetAndLock(_parserKey, out _lockHandle);
        // Assigned on every fetch, so a parser that was already in the cache also gets this rule
        // model's variable provider.
        ruleParser.VariableProvider = new RuleSetParameterVariableProvider(_ruleModel);
        cache.NewRuleParser -= NewRuleParser;
        _parserRequester = null;
        // Marks that ReleaseParser must unlock this handle.
        _hasLock = true;
      }
      else
      {
        ruleParser = CreateParser();
      }
      _ruleParser = ruleParser;
      return ruleParser;
    }

    public RuleModel RuleModel
    {
      get
      {
        return _ruleModel;
      }
    }

    /// <summary>
    /// When another instance made the request, the event args are left untouched.
    /// </summary>
    void NewRuleParser(Object sender, NewRuleParserEventArgs e)
    {
      // Other environments' handlers may be attached at the same time; only the one that asked
      // on this thread builds the parser.
      if (_parserRequester == this)
      {
        e.RuleParser = CreateParser();
      }
    }

    /// <summary>
    /// Turns on BOM localization in the chosen culture for the duration of the create, then
    /// restores the previous state. Example: a non-localizable BOM in en-US with current culture
    /// fr-FR is switched to fr-FR for the create, then back to en-US and non-localizable. A BOM
    /// that is already localizable is left as it is.
    /// </summary>
    RuleParser CreateParser()
    {
      var bom = BusinessObjectModel;
      bool doLocalize = false;
      CultureInfo oldCulture = null;
      // Localization of the BOM is activated if not already done.
      if (bom != null && !bom.Localizable)
      {
        bom.Localizable = true;
        oldCulture = bom.Language;
        bom.Language = _currentCulture ?? _defaultCulture;
        doLocalize = true;
      }
      var result = RuleParser.Create(BusinessObjectModel, RuleModel, _currentCulture ?? _defaultCulture);
      // Revert to standard behavior.
      if (doLocalize)
      {
        bom.Localizable = false;
        bom.Language = oldCulture;
      }
      return result;
    }

    /// <summary>
    /// Acts only when caching is on and a lock is held; it clears the stored parser so the next
    /// GetRuleParser locks again. Without caching, the directly created parser is kept.
    /// </summary>
    public void ReleaseParser()
    {
      if (EnableCaching)
      {
        if (_hasLock)
        {
          _ruleParser = null;
          _hasLock = false;
          RuleParserCache.DefaultCache.Unlock(_lockHandle);
        }
      }
    }

    /// <summary>
    /// Takes the first brprop:Locale element anywhere in the document and replaces underscores with
    /// hyphens, so "fr_FR" becomes "fr-FR". A missing or empty element gives the culture with
    /// identifier 1033.
    /// </summary>
    public static CultureInfo GetLocale(XmlDocument document)
    {
      CultureInfo result = null;
      // The prefix must be registered on the namespace manager for the XPath query to resolve
      // brprop.
      XmlNamespaceManager nsmng = new XmlNamespaceManager(document.NameTable);
      nsmng.AddNamespace("brprop", "http://schemas.ilog.com/Rules/1.1/Properties");
      XmlElement xmlLocaleElement = (XmlElement)document.SelectSingleNode("//brprop:Locale", nsmng);
      if (xmlLocaleElement != null) {
        String localeName = xmlLocaleElement.InnerText;
        if (!String.IsNullOrEmpty(localeName)) {
          result = new CultureInfo(localeName.Replace("_", "-"));
        }
      }
      return result ?? new CultureInfo(1033);
    }
    #endregion
  }
}
