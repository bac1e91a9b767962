/*
 * Turns a rule editor request string into a command whose result is added to the context's
 * responses, tagged with a caller id taken from the string's first six characters.
 */
namespace ILOG.Rules.Web.Dtx.WebForms.Commands.ContextReading
{
  using System.Web.UI;

  internal class RuleEditorCommand : WebDTCommand
  {
    private readonly string _input;
    private readonly string _id;

    public override bool ChangeContext
    {
      get
      {
        return false;
      }
    }

    public RuleEditorCommand(string input)
    {
      // Input shorter than six characters makes Substring throw ArgumentOutOfRangeException.
      _input = input.Substring(6);
      _id = input.Substring(0, 6);
    }

    public override bool Execute(DTContext dtContext, Page page)
    {
      dtContext.Response.Add(new RuleEditorResponse
      {
        CallerId = _id,
        Output = Handler.HandleRuleEditorRequest(_input, dtContext.Encoding, page)
      });
      return true;
    }
  }
}
