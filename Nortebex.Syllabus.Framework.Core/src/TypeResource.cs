/*
 * Kinds of resource: class, service or page.
 */
namespace Nortebex.Syllabus.Framework.Core
{
    public enum TypeResource
    {
        Class,
        Service,
        Page
    }
}
