/*
 * Builds the client toolbar configuration as JSON. Render writes nothing and the constructor only
 * passes the context to the base, so the toolbar's content comes solely from CreateToolbarConfig.
 * The configuration is a flat list of items grouped by separators: undo and redo, a paging toggle,
 * panel toggles, edit value, sorting, deletion, row and column insertion, and search. Icons are
 * URLs of embedded resources resolved through HControl.GetUrl for the given page, tooltips come
 * from Localisation, and the context supplies only the encoding used for serialization.
 */
namespace ILOG.Rules.Web.Dtx.WebForms
{
  using System.Collections.Generic;
  using System.Text;
  using System.Web.UI;

  using ILOG.Rules.Dtx.RuleTeamServer;

  /// <summary>
  /// A zone child whose HTML rendering is empty; the visible toolbar is described by the JSON that
  /// CreateToolbarConfig returns rather than by markup written here.
  /// </summary>
  internal class ToolBar : ZoneChild
  {
    /// <summary>
    /// Only the context reaches the base class; the selection argument is not stored or read
    /// anywhere in this class.
    /// </summary>
    public ToolBar(DTContext context, DTGridDescriptor selection)
      : base(context, UIEnum.ToolBar)
    {
    }

    /// <summary>
    /// Intentionally writes no markup, so rendering this zone contributes nothing to the page
    /// output.
    /// </summary>
    public override void Render(global::System.Web.UI.HtmlTextWriter writer, Page page)
    {
    }

    /// <summary>
    /// Static and independent of any ToolBar instance, so callers can build the configuration
    /// without creating the zone. Each call builds a fresh list and resolves every resource URL
    /// again for the given page, so the URLs always match that page. The context is read only for
    /// its Encoding.
    /// </summary>
    internal static string CreateToolbarConfig(DTContext context, Page page)
    {
      // List order is the order of items in the serialized array, and separators open and close
      // the list. Icon buttons carry an Icon and a DisabledIcon; toggle buttons and the search
      // buttons set only Icon. Several buttons share images, so their ExtToolBarReference Id is
      // the only thing that tells them apart: the three delete buttons use the same icons, the
      // column insertion buttons share before and after icons, and InsertElseRow reuses the
      // row-after disabled image. The search field uses the fixed client id "ilrn-inputsearch",
      // not one derived from the context.
      return Utilities.SerializeJson(
        new List<ExtToolBarItem>
        {
          new ExtToolBarSeparator(),
          // UNDO-REDO
          new ExtToolBarIconButton
            {
              Icon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.undo.png"),
              DisabledIcon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.undod.png"),
              Id = ExtToolBarReference.Undo,
              Tooltip = Localisation.Undo
            },
          new ExtToolBarIconButton
            {
              Icon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.redo.png"),
              DisabledIcon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.redod.png"),
              Id = ExtToolBarReference.Redo,
              Tooltip = Localisation.Redo
            },
          new ExtToolBarSeparator(),
          // PAGING
          new ExtToolBarToggleButton
            {
              Icon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.dt_enablePaging.png"),
              Id = ExtToolBarReference.AllowPaging,
              Tooltip = Localisation.AllowPaging
            },
          new ExtToolBarSeparator(),
          // PROPERTY GRID - PROBLEM LIST - PRECONDITIONS - RULE VIEW
          new ExtToolBarToggleButton
            {
              Icon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.PropertyGrid.png"),
              Id = ExtToolBarReference.PropertyGrid,
              Tooltip = Localisation.Properties,
            },
          new ExtToolBarToggleButton
            {
              Icon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.dt_tasklist.png"),
              Id = ExtToolBarReference.ProblemList,
              Tooltip = Localisation.ShowProblemList,
            },
          new ExtToolBarToggleButton
            {
              Icon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.dt_preconditions.png"),
              Id = ExtToolBarReference.Preconditions,
              Tooltip = Localisation.PreConditionsName
            },
          new ExtToolBarToggleButton
            {
              Icon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.dt_rowrule.png"),
              Id = ExtToolBarReference.RuleView,
              Tooltip = Localisation.ShowRuleView
            },
          new ExtToolBarSeparator(),
          new ExtToolBarIconButton
            {
              Icon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.edit.gif"),
              DisabledIcon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.edit.gif"),
              Id = ExtToolBarReference.EditValue,
              Tooltip = Localisation.EditValue
            },
          new ExtToolBarSeparator(),
          // SORTING
          new ExtToolBarIconButton
            {
              Icon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.SortAscendingIcon.png"),
              DisabledIcon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.SortAscendingIconDisabled.png"),
              Id = ExtToolBarReference.SortAscending,
              Tooltip = Localisation.SortUp
            },
          new ExtToolBarIconButton
            {
              Icon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.SortDescendingIcon.png"),
              DisabledIcon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.SortDescendingIconDisabled.png"),
              Id = ExtToolBarReference.SortDescending,
              Tooltip = Localisation.SortDown
            },
          new ExtToolBarSeparator(),
          // DELETE
          new ExtToolBarIconButton
            {
              Icon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.DeleteIcon.png"),
              DisabledIcon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.DeleteIconDisabled.png"),
              Id = ExtToolBarReference.DeleteRow,
              Tooltip = Localisation.DeleteRowTooltip
            },
          new ExtToolBarIconButton
            {
              Icon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.DeleteIcon.png"),
              DisabledIcon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.DeleteIconDisabled.png"),
              Id = ExtToolBarReference.DeleteConditionColumn,
              Tooltip = Localisation.DeleteConditionColumnn
            },
          new ExtToolBarIconButton
            {
              Icon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.DeleteIcon.png"),
              DisabledIcon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.DeleteIconDisabled.png"),
              Id = ExtToolBarReference.DeleteActionColumn,
              Tooltip = Localisation.DeleteActionColumn,
            },
          new ExtToolBarSeparator(),
          // INSERT
          new ExtToolBarIconButton
            {
              Icon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.InserRowBeforeIcon.png"),
              DisabledIcon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.InserRowBeforeIconDisabled.png"),
              Id = ExtToolBarReference.InsertRowBefore,
              Tooltip = Localisation.RowBeforeTooltip
            },
          new ExtToolBarIconButton
            {
              Icon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.InserRowAfterIcon.png"),
              DisabledIcon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.InserRowAfterIconDisabled.png"),
              Id = ExtToolBarReference.InsertRowAfter,
              Tooltip = Localisation.RowAfterTooltip
            },
          new ExtToolBarIconButton
            {
              Icon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.InserRowElseIcon.png"),
              DisabledIcon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.InserRowAfterIconDisabled.png"),
              Id = ExtToolBarReference.InsertElseRow,
              Tooltip = Localisation.ElseCondition,
            },
          new ExtToolBarSeparator(),
          new ExtToolBarIconButton
            {
              Icon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.InsertColumnBeforeIcon.png"),
              DisabledIcon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.InsertColumnBeforeIconDisabled.png"),
              Id = ExtToolBarReference.AddConditionColumBefore,
              Tooltip = Localisation.AddConditionColumnBefore,
            },
          new ExtToolBarIconButton
            {
              Icon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.InsertColumnBeforeIcon.png"),
              DisabledIcon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.InsertColumnBeforeIconDisabled.png"),
              Id = ExtToolBarReference.AddActionColumBefore,
              Tooltip = Localisation.AddActionColumnBefore,
            },
          new ExtToolBarIconButton
            {
              Icon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.InsertColumnAfterIcon.png"),
              DisabledIcon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.InsertColumnAfterIconDisabled.png"),
              Id = ExtToolBarReference.AddConditionColumAfter,
              Tooltip = Localisation.AddConditionColumnAfter,
            },
          new ExtToolBarIconButton
            {
              Icon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.InsertColumnAfterIcon.png"),
              DisabledIcon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.InsertColumnAfterIconDisabled.png"),
              Id = ExtToolBarReference.AddActionColumnAfter,
              Tooltip = Localisation.AddActionColumnAfter,
            },
          new ExtToolBarSeparator(),
          // SEARCH
          new ExtToolBarTextField
            {
              ClientId = "ilrn-inputsearch",
              EmptyText = Localisation.Search,
              Id = ExtToolBarReference.SearchInput
            },
          new ExtToolBarIconButton
            {
              Icon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.search.gif"),
              Id = ExtToolBarReference.Search,
              Tooltip = Localisation.Search
            },
          new ExtToolBarIconButton
            {
              Icon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.ilog_pager_previous.gif"),
              Id = ExtToolBarReference.SearchPrevious,
              Tooltip = Localisation.SearchPrevious
            },
          new ExtToolBarIconButton
            {
              Icon = HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.ilog_pager_next.gif"),
              Id = ExtToolBarReference.SearchNext,
              Tooltip = Localisation.SearchNext
            },
            new ExtToolBarSeparator(),
        }, context.Encoding);
    }
  }
}
