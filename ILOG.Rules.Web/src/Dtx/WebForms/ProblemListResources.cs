/*
 * These are two data contracts serialized for the client's problem list. ProblemListResources
 * carries the icon urls and labels the list displays, and DTProblem describes one problem of the
 * table.
 */
using ILOG.Rules.Dtx.RuleTeamServer;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Xml.Serialization;
using static ILOG.Rules.Web.UI.Utilities;
using System.ComponentModel.Design;
using ILOG.Rules.Dtx.Forms;

namespace ILOG.Rules.Web.Dtx.WebForms
{
	[DataContract]
	[KnownType(typeof(ProblemListResources))]
	internal class ProblemListResources
	{
		/// <summary>
		/// The fields are private but are still serialized, because data contract serialization
		/// follows DataMember and not visibility. The field names become the member names in the
		/// output.
		/// </summary>
		[DataMember]
		private string ErrorIcon;
		[DataMember]
		private string WarningIcon;
		[DataMember]
		private string InfoIcon;
		[DataMember]
		private string ShowMeIcon;
		[DataMember]
		private string ErrorText = Localisation.Error;
		[DataMember]
		private string WarningText = Localisation.Warning;
		[DataMember]
		private string InfoText = Localisation.Information;
		[DataMember]
		private string ShowMeText = Localisation.ShowMe;

		public ProblemListResources(System.Web.UI.Page page)
		{
			// The icon urls are resolved for the given page from embedded resource names when the
			// object is built. The text fields were already set by their initializers from
			// Localisation.
			ErrorIcon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.error.png");
			WarningIcon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.warning.png");
			InfoIcon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.informations.png");
			ShowMeIcon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.gotopage.gif");
		}
	}

	[DataContract]
	[KnownType(typeof(DTProblem))]
	internal class DTProblem
	{
		[DataMember]
		public string Label;
		[DataMember]
		public int Severity;
		[DataMember]
		public int Line;
		[DataMember]
		public int Column;
		[DataMember]
		public string Origin;
		[DataMember]
		public int Code;
	}
}
