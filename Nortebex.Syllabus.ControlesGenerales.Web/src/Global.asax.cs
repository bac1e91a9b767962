/*
 * Declares the web application's global class, which adds nothing to what it inherits from
 * SyGlobal.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Nortebex.Syllabus.Nucleo.BL;


namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class Global : SyGlobal
    {
    }
}
