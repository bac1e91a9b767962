/*
 * Refreshes every zone named in a flag set for the current selection. Each zone adds its own
 * update to the context's response. Undo runs the same refresh again.
 */
using System.Linq;
using ILOG.Rules.Dtx.RuleTeamServer;

namespace ILOG.Rules.Web.Dtx.WebForms.Commands.ContextReading
{
	internal class ZoneUpdateCommand : WebDTCommand
	{
		private readonly DTGridDescriptor _selection;
		private readonly UIEnum _zone;

		public ZoneUpdateCommand(DTGridDescriptor selection, UIEnum zone)
		{
			_selection = selection;
			_zone = zone;
		}

		public override bool Execute(DTContext dtContext, System.Web.UI.Page page)
		{
			// Checks every defined UIEnum value, skips zero, and keeps each value whose bits are
			// all set in _zone. For example, _zone = A|B yields content for A and for B, plus any
			// defined value made only of those bits.
			dtContext.Response.AddRange(typeof(UIEnum).GetEnumValues().Cast<UIEnum>().Where(
				content => content != 0 &&
				(_zone & content) == content).Select(
				content => dtContext.ZoneManager.CreateContent(content, _selection).Update(page)));
			return true;
		}

		public override bool CanUndo
		{
			get
			{
				return true;
			}
		}
		public override void Undo(DTContext dtContext, System.Web.UI.Page page)
		{
			// Undo repeats Execute, so zones are rebuilt from the context's state at the time of
			// the undo.
			Execute(dtContext, page);
		}

		public override bool ChangeContext
		{
			get { return false; }
		}
	}
}
