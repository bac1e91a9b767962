/*
 * Creates new editable child objects; Create takes no arguments.
 */
using Nortebex.Syllabus.Framework.Csla.Base;
namespace Nortebex.Syllabus.ObjectFactories
{
    public interface IEditableChildFactory<T> where T : IEditableChild
    {
        T Create();
    }
}
