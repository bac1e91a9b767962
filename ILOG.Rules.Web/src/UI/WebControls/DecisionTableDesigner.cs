using System.ComponentModel;
using System.Web.UI.Design;

namespace ILOG.Rules.Web.UI.WebControls
{
    /// <summary>
    /// Designer for <see cref="ILOG.Rules.Web.UI.WebControls.DecisionTable"/> control
    /// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class DecisionTableDesigner : System.Web.UI.Design.ControlDesigner
	{
		/// <summary>
		/// Method called by Visual Studio to get the HTML code to display in the Web Form
		/// within the Visual Studio editor.
		/// </summary>
		/// <returns>The markup to display in Visual Studio</returns>
		public override string GetDesignTimeHtml()
		{
			// Shows the standard placeholder box, so no decision table is loaded at design time.
			return CreatePlaceHolderDesignTimeHtml();
		}
	}
}
