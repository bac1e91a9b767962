using System.ComponentModel;
using System.Web.UI.Design;

namespace ILOG.Rules.Web.UI.WebControls
{
    /// <summary>
    /// Designer for <see cref="ILOG.Rules.Web.UI.WebControls.Ruleflow"/> control used in mapped DT scenarios
    /// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class RuleflowDesigner : System.Web.UI.Design.ControlDesigner
	{
		/// <summary>
		/// Method called by Visual Studio to get the HTML code to display in the Web Form
		/// within the Visual Studio editor.
		/// </summary>
		/// <returns>The markup to display in Visual Studio</returns>
		/// <remarks>This implementation ignores the associated DT.</remarks>
		public override string GetDesignTimeHtml()
		{
			// Shows the standard placeholder box rather than rendering the control.
			return CreatePlaceHolderDesignTimeHtml();
		}
	}
}
