/*
 * Describes one context menu entry for serialization. The constructor resolves, from the action,
 * the URL of an embedded icon image and a localized label, and the private fields holding action,
 * icon and text are the DataContract members.
 */
using System.Web.UI;
using System.Runtime.Serialization;

namespace ILOG.Rules.Web.Dtx.WebForms
{
    [DataContract]
    class ContextMenuItem
    {
        /// <summary>
        /// Data contract serializers include private fields marked DataMember, and the field names
        /// become the serialized keys.
        /// </summary>
        [DataMember]
        private string icon;

        [DataMember]
        private string text;

        [DataMember]
        private ContextMenuActions contextMenuAction;

        /// <summary>
        /// Both lookups throw ArgumentOutOfRangeException for an action missing from their
        /// switches, so no item is built for it.
        /// </summary>
        public ContextMenuItem(ContextMenuActions action, Page page)
        {
            this.contextMenuAction = action;
            this.icon = GetItemUrl(action, page);
            this.text = GetItemText(action);
        }

        /// <summary>
        /// Maps each action to the resource name of its icon and asks HControl.GetUrl for the page
        /// URL of that resource.
        /// </summary>
        private static string GetItemUrl(ContextMenuActions action, Page page)
        {
            switch (action)
            {
                case ContextMenuActions.AddRowAbove:
                    return HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.InserRowBeforeIcon.png");
                case ContextMenuActions.AddRowAfter:
                    return HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.InserRowAfterIcon.png");
                case ContextMenuActions.AddElseRow:
                    return HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.InserRowElseIcon.png");
                case ContextMenuActions.DeleteRow:
                    return HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.DeleteIcon.png");
                case ContextMenuActions.InsertConditionBefore:
                    return HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.InsertColumnBeforeIcon.png");
                case ContextMenuActions.InsertConditionAfter:
                    return HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.InsertColumnAfterIcon.png");
                // Action columns reuse the condition-column insert icons, so "before" and "after"
                // look the same for both kinds of column.
                case ContextMenuActions.InsertActionBefore:
                    return HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.InsertColumnBeforeIcon.png");
                case ContextMenuActions.InsertActionAfter:
                    return HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.InsertColumnAfterIcon.png");
                case ContextMenuActions.DeleteConditionColumn:
                    return HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.DeleteIcon.png");
                // The row deletion and both column deletions all share one delete icon.
                case ContextMenuActions.DeleteActionColumn:
                    return HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.DeleteIcon.png");
                case ContextMenuActions.SortUp:
                    return HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.SortAscendingIcon.png");
                case ContextMenuActions.SortDown:
                    return HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.SortDescendingIcon.png");
                // A new ContextMenuActions value needs a case here and in GetItemText, or building
                // its item throws.
                default:
                    throw new System.ArgumentOutOfRangeException("action");
            }

        }

        /// <summary>
        /// Returns the localized label. Row actions use the condition wording, so AddRowAbove shows
        /// the AddCondition text and DeleteRow shows the DeleteCondition text.
        /// </summary>
        private static string GetItemText(ContextMenuActions action)
        {
            switch (action)
            {
                case ContextMenuActions.AddRowAbove:
                    return Localisation.AddCondition;
                case ContextMenuActions.AddRowAfter:
                    return Localisation.AppendCondition;
                case ContextMenuActions.AddElseRow:
                    return Localisation.ElseCondition;
                case ContextMenuActions.DeleteRow:
                    return Localisation.DeleteCondition;
                case ContextMenuActions.InsertConditionBefore:
                    return Localisation.AddConditionColumnBefore;
                case ContextMenuActions.InsertConditionAfter:
                    return Localisation.AddConditionColumnAfter;
                case ContextMenuActions.InsertActionBefore:
                    return Localisation.AddActionColumnBefore;
                case ContextMenuActions.InsertActionAfter:
                    return Localisation.AddActionColumnAfter;
                case ContextMenuActions.DeleteConditionColumn:
                    return Localisation.DeleteConditionColumnn;
                case ContextMenuActions.DeleteActionColumn:
                    return Localisation.DeleteActionColumn;
                // SortUp and SortDown use labels of the same name, while their icons are the
                // ascending and descending ones.
                case ContextMenuActions.SortUp:
                    return Localisation.SortUp;
                case ContextMenuActions.SortDown:
                    return Localisation.SortDown;
                default:
                    throw new System.ArgumentOutOfRangeException("action");
            }
        }     
    }
}
