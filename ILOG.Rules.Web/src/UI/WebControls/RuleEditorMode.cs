namespace ILOG.Rules.Web.UI.WebControls
{
    /// <summary>
    /// No values are given, so FullRuleEditor is 0 and is the default value of an unset field.
    /// </summary>
    enum RuleEditorMode
    {
        FullRuleEditor,
        StandAlone = FullRuleEditor, // the non-decision-table mode RuleEditor checks for
        DecisionTable
    }

}
