/*
 * Undoable command that sets the context's paging flag and tells the client whether the pager zone
 * is visible afterwards.
 */
using System.Web.UI;

namespace ILOG.Rules.Web.Dtx.WebForms.Commands.ContextWriting
{
    internal class AllowPagingCommand : WebDTCommand
    {

        /// <summary>
        /// Captured by Execute just before the flag is overwritten, so Undo can write the earlier
        /// value back. Undo without a prior Execute writes false.
        /// </summary>
        bool _oldValue;
        private readonly bool _newValue;

        public AllowPagingCommand(bool newValue)
        {
            _newValue = newValue;
        }

        public override bool CanUndo { get { return true; } }

        public override bool Execute(DTContext dtContext, Page page)
        {
            _oldValue = dtContext.AllowPaging;
            UpdatePaging(dtContext, _newValue);
            return true;
        }

          /// <summary>
          /// Shared by Execute and Undo, so both paths send the same kind of pager response to the
          /// client.
          /// </summary>
          public void UpdatePaging(DTContext dtContext, bool value)
        {
            dtContext.AllowPaging = value;
            // Visibility is queried after AllowPaging has been assigned.
            var response = new ZoneModelUpdateResponse { Zone = UIEnum.Pager, Visible = dtContext.ZoneManager.IsVisible(UIEnum.Pager) };
            dtContext.Response.Add(response);
        }

        public override void Undo(DTContext dtContext, Page page)
        {
            UpdatePaging(dtContext,_oldValue);
        }

        public override bool ChangeContext { get { return true; } }
    }
}
