
/*
 * Settable data holder that pairs a resource name with an action and a resource type.
 */
namespace Nortebex.Syllabus.Framework.Core
{
    public class SecurityRule
    {
        public string Resource { get; set; }
        public IAction Action { get; set; }
        public TypeResource TypeResource { get; set; }
    }
}
