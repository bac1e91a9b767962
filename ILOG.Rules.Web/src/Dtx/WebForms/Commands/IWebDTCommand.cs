/*
 * Declares a command run on a DTContext and page, flagging whether it changes context and supports
 * undo.
 */
using ILOG.Rules.Web.Dtx.WebForms;

namespace ILOG.Rules.Web.Dtx.WebForms.Commands
{
  interface IWebDTCommand
  {
    bool ChangeContext
    {
      get;
    }
    bool CanUndo
    {
      get;
    }

    bool Execute(DTContext dtContext, System.Web.UI.Page page);

    void Undo(DTContext dtContext, System.Web.UI.Page page);
  }
}
