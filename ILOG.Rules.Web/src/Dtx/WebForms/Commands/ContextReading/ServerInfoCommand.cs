/*
 * Reports the editor's paging, read-only and condition-count state to the client without changing
 * the context: Execute adds one UpdateResponse built from the DTContext to its response list. When
 * undo/redo reporting is on, the response also says whether the undo and redo stacks hold
 * anything. The parameterless constructor turns that reporting on. Undo simply runs Execute again,
 * so undoing this command resends the current state.
 */
using System.Web.UI;
using ILOG.Rules.Web.Dtx.WebForms.Architecture;
using ILOG.Rules.Dtx;
namespace ILOG.Rules.Web.Dtx.WebForms.Commands.ContextReading
{
  class ServerInfoCommand :
    WebDTCommand
  {
    #region Constructor
    public ServerInfoCommand()
      : this(true)
    {
    }

    public ServerInfoCommand(bool undoRedo)
    {
      _undoRedo = undoRedo;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Both constructors assign this field, so the initializer value is always overwritten; when it
    /// is false, UndoEnabled and RedoEnabled keep their default values in the response.
    /// </summary>
    readonly bool _undoRedo = true;

    public override bool CanUndo
    {
      get
      {
        return true;
      }
    }

    public override bool ChangeContext
    {
      get
      {
        return false;
      }
    }

    #endregion

    #region Methods

    public override bool Execute(DTContext dtContext, Page page)
    {
      var updateResponse = new UpdateResponse
                             {
                               AllowPaging = dtContext.AllowPaging,
                               ConditionCount = dtContext.Document.ConditionDefinitions.Count,
                               CurrentPage = dtContext.CurrentPage,
                               FirstRowIndex = dtContext.FirstRowIndex,
                               LastRowIndex = dtContext.LastRowIndex,
                               PageCount = dtContext.PageCount,
                               PageSize = dtContext.PageSize,
                               ReadOnly = dtContext.SessionReadOnly,
                               PreConditionsReadOnly = dtContext.PreConditionsReadOnly,
                               StructureReadOnly = dtContext.StructureReadOnly
                             };
      if (_undoRedo)
      {
        // A stack with at least one entry enables the button; for example, one undoable step gives
        // UndoEnabled true while an empty redo stack gives RedoEnabled false.
        updateResponse.UndoEnabled = (dtContext.UndoStack.Count > 0);
        updateResponse.RedoEnabled = (dtContext.RedoStack.Count > 0);
      }
      dtContext.Response.Add(updateResponse);
      return true;
    }

    public override void Undo(DTContext dtContext, Page page)
    {
      Execute(dtContext, page);
    }

    #endregion
  }
}
