/*
 * Groups the settings that rule editing code reads: the XML document, culture, categories, models
 * and parser settings. It has no logic and no checks, so any property that is never set stays null
 * or false.
 */
namespace ILOG.Rules.Web.Blx.WebForms
{
    using System.Xml;

    using ILOG.Rules.Brl.Brldf;
    using System.Globalization;
    using ILOG.Rules.BusinessModel;
    using ILOG.Rules.Model;

    using ILOG.Rules.Web.UI;
    using ILOG.Rules.Brl.Parsing;

    internal class RuleEditorDataContext {
        internal XmlDocument Document { get; set; }

        internal IlrBRLDefinition BRLDefinition { get; set; }

        internal CultureInfo Culture { get; set; }

        internal string[] Categories { get; set; }

        internal BomModel BomModel { get; set; }

        internal RuleModel RuleModel { get; set; }

        internal bool UseRuleParser { get; set; }

        internal IlrBRLParserConfigurationDef ParserConfiguration { get; set; }

        internal LoaderEnvironment ParserPool { get; set; }

    }
}
