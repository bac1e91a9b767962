using Ext.Net;

namespace Nortebex.Syllabus.Framework.Web.UI
{
    /// <summary>
    /// Grilla base de los controles de Syllabus.
    /// </summary>
    public class SyGridPanel : GridPanel
    {
    }
}
