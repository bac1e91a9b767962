/*
 * Declares the kinds of element a RuleEditor edits, plus delegates for rule data source method,
 * selecting and status events.
 */
using System;
using System.Resources;
using System.Security;
using System.Security.Permissions;
using System.Security.Principal;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.Design.WebControls;
using System.Web.UI.WebControls;
using ILOG.Rules.Web;
using ILOG.Rules.Web.UI;
using ILOG.Rules.Web.UI.WebControls;

namespace ILOG.Rules.Web.UI
{
  /// <summary>
  /// Type of element to be edited with a RuleEditor widget.
  /// </summary>
  public enum RuleElementType
  {
    /// <summary>
    /// Values are set explicitly, so each member keeps its integer even if members are reordered.
    /// </summary>
    BusinessLanguage = 0,
    Ruleflow = 1,
    DecisionTable = 2,
    SubType = 3
  }

  /// <summary>
  /// All three delegates take the usual sender-and-arguments event signature.
  /// </summary>
  public delegate void RuleDataSourceMethodEventHandler(object sender,
      RuleDataSourceMethodEventArgs e);

  public delegate void RuleDataSourceSelectingEventHandler(object sender, RuleDataSourceSelectingEventArgs e);

  public delegate void RuleDataSourceStatusEventHandler(object sender, RuleDataSourceStatusEventArgs e);
}
