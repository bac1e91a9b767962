using System;
using ILOG.Rules.Web;
using ILOG.Rules.Web.Dtx.WebForms.Commands;
using ILOG.Rules.Web.Dtx.WebForms.Commands.ContextWriting;
using ILOG.Rules.Web.UI.WebControls;

namespace ILOG.Rules.Web.Dtx.WebForms
{
    /// <summary>
    /// Common enum for all Container to define the type of UI widgets
    /// that will be rendered inside. 
    /// </summary>
    [Flags]
    enum UIEnum : short
    {
        /// <summary>
        /// Each panel takes one bit, so a container can combine several, for example ToolBar |
        /// Table | Pager = 0x85; Nil means nothing is rendered.
        /// </summary>
        Nil = 0x0,

        /// <summary>
        /// New panels must take the next unused power of two (0x400) so that existing combinations
        /// keep their meaning.
        /// </summary>
        ToolBar = 0x1,
        EditBar = 0x2,
        Table = 0x4,
        PropertyGrid = 0x8,
        PreConditions = 0x10,
        RuleView = 0x20,
        ProblemList = 0x40,
        Pager = 0x80,
        Loading = 0x100,
        /// <summary>
        /// The underlying type is short, so at most 15 bits can be used without reaching the sign
        /// bit.
        /// </summary>
        StatusBar = 0x200,

    }

    /// <summary>
    /// Utility class defining client commands as number constants.
    /// </summary>
    enum CommandEnum : short
    {
        /// <summary>
        /// These values are exchanged with the client as numbers, so changing an existing value
        /// breaks the matching client script.
        /// </summary>
        Nil = 0,

        // Rule edition commands
        AllowPaging = 1,
        /// <summary>
        /// Values 2 to 9 and 20 are not assigned; a new command should use an unused number, not
        /// one of these gaps taken at random.
        /// </summary>
        GoToPage = 10,
        GoTo = 11,
        Undo = 12,
        Redo = 13,
        CollapsePanel = 14,
        ExpandPanel = 15,
        ClosePanel = 16,
        ShowPanel = 17,
        InitInfo = 18,
        SelectionChanged = 19,
        /// <summary>
        /// 20 is skipped, so ContextMenuClick is 22 rather than 21.
        /// </summary>
        ContextMenuActivateOtherwise = 21,
        ContextMenuClick = 22,
        ChangeValue = 23,
        Save = 24,
        PreConditionsValidate = 25,
        EditBarValidate = 26,
        Search = 27,
        SearchPrevious = 28,
        SearchNext = 29,
        PropertySubmitValue = 30,
        StandardValues = 31,
        ResumeRuleEditorContext = 32,
        ResumeDecisionTableContext = 33,
        /// <summary>
        /// The underlying type is short, so command numbers must stay below 32768.
        /// </summary>
        RuleEditorCallback = 34
    }

    /// <summary>
    /// Buttons are numbered from 1, so 0 matches no button.
    /// </summary>
    enum ToolBarButtonId
    {
        /// <summary>
        /// Validate and Cancel are the only two buttons identified this way.
        /// </summary>
        Validate = 1,
        Cancel = 2
    }

    /// <summary>
    /// Defines the differents action id's present in the context menu.
    /// </summary>
    enum ContextMenuActions
    {
        /// <summary>
        /// Unknown action id.
        /// </summary>
        Unknown = 0,
        None = Unknown, // "not parsed yet" marker of ContextMenuClickCommmand
        /// <summary>
        /// Adds a row above the selected row.
        /// </summary>
        AddRowAbove,
        /// <summary>
        /// Adds a row after the selected row.
        /// </summary>
        AddRowAfter,
        /// <summary>
        /// Adds an else row at the end of the table.
        /// </summary>
        AddElseRow,
        /// <summary>
        /// Deletes the selected row.
        /// </summary>
        DeleteRow,
        /// <summary>
        /// Inserts a condition column before the selected column.
        /// </summary>
        InsertConditionBefore,
        /// <summary>
        /// Inserts a condition column after the selected column.
        /// </summary>
        InsertConditionAfter,
        /// <summary>
        /// Inserts an action column before the selected column.
        /// </summary>
        InsertActionBefore,
        /// <summary>
        /// Inserts an action column after the selected column.
        /// </summary>
        InsertActionAfter,
        /// <summary>
        /// Deletes the selected condition column.
        /// </summary>
        DeleteConditionColumn,
        /// <summary>
        /// Deletes the selected action column.
        /// </summary>
        DeleteActionColumn,
        /// <summary>
        /// Moves the row up.
        /// </summary>
        SortUp,
        /// <summary>
        /// Moves the row down.
        /// </summary>
        SortDown
    }

    /// <summary>
    /// Defines the different elements of the toolBar.
    /// </summary>
    enum ExtToolBarEnum
    {
        /// <summary>
        /// Toolbar separator.
        /// </summary>
        Separator = 1,
        /// <summary>
        /// textfield
        /// </summary>
        Textfield,
        /// <summary>
        /// Button with icon.
        /// </summary>
        IconButton,
        /// <summary>
        /// Toogle button.
        /// </summary>
        ToggleButton
    }

    /// <summary>
    /// Defines a reference to a element of a toolbar.
    /// </summary>
    enum ExtToolBarReference
    {
        /// <summary>
        /// undo action.
        /// </summary>
        Undo = 1,
        /// <summary>
        /// redo action.
        /// </summary>
        Redo,
        /// <summary>
        /// button to switch on/off the paging functionnality.
        /// </summary>
        AllowPaging,
        /// <summary>
        /// Preconditions button.
        /// </summary>
        Preconditions,
        /// <summary>
        /// Property grid button.
        /// </summary>
        PropertyGrid,
        /// <summary>
        /// Problem list button.
        /// </summary>
        ProblemList,
        /// <summary>
        /// RuleView button.
        /// </summary>
        RuleView,
        /// <summary>
        /// EditValue button.
        /// </summary>
        EditValue,
        /// <summary>
        /// SortAscending button.
        /// </summary>
        SortAscending,
        /// <summary>
        /// SortDescending button.
        /// </summary>
        SortDescending,
        /// <summary>
        /// DeleteRow button.
        /// </summary>
        DeleteRow,
        /// <summary>
        /// DeleteConditionColumn button.
        /// </summary>
        DeleteConditionColumn,
        /// <summary>
        /// DeleteActionColumn button.
        /// </summary>
        DeleteActionColumn,
        /// <summary>
        /// InsertRowBefore button.
        /// </summary>
        InsertRowBefore,
        /// <summary>
        /// InsertRowAfter button.
        /// </summary>
        InsertRowAfter,
        /// <summary>
        /// InsertElseRow button.
        /// </summary>
        InsertElseRow,
        /// <summary>
        /// AddConditionColumBefore button.
        /// </summary>
        AddConditionColumBefore,
        /// <summary>
        /// AddActionColumBefore button.
        /// </summary>
        AddActionColumBefore,
        /// <summary>
        /// AddConditionColumAfter button.
        /// </summary>
        AddConditionColumAfter,
        /// <summary>
        /// AddActionColumn button.
        /// </summary>
        AddActionColumnAfter,
        /// <summary>
        /// Search input field.
        /// </summary>
        SearchInput,
        /// <summary>
        /// Search button.
        /// </summary>
        Search,
        /// <summary>
        /// Search previous button.
        /// </summary>
        SearchPrevious,
        /// <summary>
        /// Search next button.
        /// </summary>
        SearchNext
    }

    /// <summary>
    /// Indicates to all "renderable" resources, that they are able
    /// to render their HTML code.
    /// </summary>
    interface IRendering
    {
        /// <summary>
        /// Renders the code of the toolbar.
        /// </summary>
        /// <param name="writer">The HTML writer on wich the code will be writen.</param>
        /// <param name="page">The page where server-side strings are.</param>
        void Render(System.Web.UI.HtmlTextWriter writer, System.Web.UI.Page page);
    }

    /// <summary>
    /// Configuration value for the rule editor.
    /// </summary>
    enum RuleEditorConfig
    {
        /// <summary>
        /// Pre-conditions mode.
        /// </summary>
        PreConditions = 1,
        /// <summary>
        /// Action mode using full expression language.
        /// </summary>
        ExpressionAction = 2,
        /// <summary>
        /// Condition mode using full expression language.
        /// </summary>
        ExpressionCondition = 3,
        /// <summary>
        /// Action mode using object model.
        /// </summary>
        DefinitionAction = 4,
        /// <summary>
        /// Condition mode using object model.
        /// </summary>
        DefinitionCondition = 5,
        /// <summary>
        /// Rule view.
        /// </summary>
        RuleView = 6,
        /// <summary>
        /// Automatic mode (Expression if available, Definition otherwise).
        /// </summary>
        Automatic = 7
    }

    /// <summary>
    /// Enum defining the CSS classes of the table.
    /// </summary>
    enum TableCoreCss
    {
        /// <summary>
        /// Each member maps to one CSS class name that must match the stylesheet; Table and Row use
        /// underscores while the rest use hyphens.
        /// </summary>
        [CssClass("ilrn_dftable")]
        Table,
        /// <summary>
        /// Renaming a member does not change the rendered class; only the attribute string does.
        /// </summary>
        [CssClass("ilrn_dfrow")]
        Row,
        [CssClass("ilrn-rowhead")]
        RowHeader,
        [CssClass("ilrn-condhead")]
        HeaderCellCondition,
        [CssClass("ilrn-acthead")]
        HeaderCellAction,
        [CssClass("ilrn-condcell")]
        CellCondition,
        [CssClass("ilrn-actcell")]
        CellAction,
        /// <summary>
        /// Far, Near and Center carry alignment classes rather than cell kinds.
        /// </summary>
        [CssClass("ilrn-far")]
        Far,
        [CssClass("ilrn-near")]
        Near,
        [CssClass("ilrn-center")]
        Center
    }
}
