/*
 * Builds a single UpdateResponse holding the static data the client needs and appends it to the
 * context's response list. The data covers labels, context menu entries, zone ids, panel icons and
 * tooltips, toolbar configuration and status bar data. Menu entries and zone ids are serialized to
 * JSON with the context's encoding.
 */
using System;
using System.Linq;

namespace ILOG.Rules.Web.Dtx.WebForms.Commands.ContextReading
{
   class StaticDataInitCommand : WebDTCommand
   {
      public override bool Execute(DTContext dtContext, System.Web.UI.Page page)
      {
         // The menu list has one entry per ContextMenuActions value except Unknown. Zone ids skip
         // Nil, are sorted by ZoneManager.IndexOf, and pair each short-string key with its
         // container id. Panel icon URLs are resolved from embedded resource names.
         var response = new UpdateResponse()
         {
            Labels = new Labels(),
            ContextMenuList = Utilities.SerializeJson((from action in Enum.GetValues(typeof(ContextMenuActions)).Cast<ContextMenuActions>().Where((action) => action != ContextMenuActions.Unknown)
                                                       select new ContextMenuItem(action, page)), dtContext.Encoding),
            ZoneIds = Utilities.SerializeJson(from controlType in Enum.GetValues(typeof(UIEnum)).Cast<UIEnum>().Where((controlType) =>
                                    controlType != UIEnum.Nil).OrderBy((controlType) => dtContext.ZoneManager.IndexOf(controlType))
                                              select new ZoneItem { Key = Utilities.ShortToString(controlType), Value = dtContext.ZoneManager.ContainerId(controlType) }
                                                , dtContext.Encoding),
            PanelData = new PanelData()
      {
         CollapseIcon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.ilog_panel_collapse.gif"),
         CollapseToolTip = Localisation.Collapse,
         ExpandIcon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.ilog_panel_expand.gif"),
         ExpandToolTip = Localisation.Expand,
         CloseIcon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.ilog_dt_panel_close.gif"),
         CloseToolTip = Localisation.Close
      },
            ToolBarConfig = ToolBar.CreateToolbarConfig(dtContext, page),
            StatusBarInfo = new StatusBarData(dtContext),

         };
         // Adding to the list keeps any responses already queued on the context.
         dtContext.Response.Add(response);
         return true;
      }
      public override bool ChangeContext
      {
         get
         {
            return false;
         }
      }

   }
}
