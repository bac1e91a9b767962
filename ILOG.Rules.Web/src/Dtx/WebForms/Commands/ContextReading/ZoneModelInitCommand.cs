/*
 * Initialises every UI zone except Nil for the given grid selection and reports the result to the
 * client. Execute first creates each zone's content through the context's ZoneManager and adds
 * what each content's Init returns to the response. It then adds one ZoneModelUpdateResponse per
 * zone carrying the context's visibility flag, and finally an InitDoneResponse, so the client
 * receives all zone data before the closing marker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using ILOG.Rules.Web.Dtx.WebForms.Architecture;
using ILOG.Rules.Dtx;
using ILOG.Rules.Dtx.RuleTeamServer;

namespace ILOG.Rules.Web.Dtx.WebForms.Commands.ContextReading
{
  class ZoneModelInitCommand :
    WebDTCommand
  {
    private readonly DTGridDescriptor _selection;

    public ZoneModelInitCommand(DTGridDescriptor selection)
    {
      _selection = selection;
    }

    public override bool Execute(DTContext dtContext, Page page)
    {
      // The query is deferred: CreateContent runs only when AddRange below enumerates it, once per
      // non-Nil zone.
      var newContents =
        from
          content in Enum.GetValues(typeof (UIEnum)).Cast<UIEnum>()
        where content != UIEnum.Nil
        select
          dtContext.ZoneManager.CreateContent(content, _selection);

      dtContext.Response.AddRange(
        from
          content in newContents
          select content.Init(page));
      dtContext.Response.AddRange(from
                                    content in Enum.GetValues(typeof (UIEnum)).Cast<UIEnum>()
                                  where content != UIEnum.Nil
                                  select
                                    new ZoneModelUpdateResponse
                                      {
                                        Zone = content,
                                        Visible = dtContext.IsVisible(content)
                                      });

      // Added after all content and visibility responses, so it is always the last entry this
      // command contributes.
      dtContext.Response.Add(new InitDoneResponse());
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
