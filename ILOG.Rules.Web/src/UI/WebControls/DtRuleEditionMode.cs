using System;

namespace ILOG.Rules.Web.UI.WebControls
{
    /// <summary>
    /// Enum dfining the different ways to edit a rule in the decision table.
    /// </summary>
    enum DtRuleEditionMode
    {
        /// <summary>
        /// Edits a rule using only one line.
        /// </summary>
        Monoline = 0,
        /// <summary>
        /// Edits a rule using several lines.
        /// </summary>
        Multiline,
    }

}
