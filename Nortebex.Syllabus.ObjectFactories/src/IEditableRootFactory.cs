/*
 * Covers create, fetch by integer criterion or general criteria, update and delete for one
 * editable root type.
 */
using Csla;
using Csla.Core;

namespace Nortebex.Syllabus.ObjectFactories
{
    public interface IEditableRootFactory<T> where T : IEditableBusinessObject
    {
        T Create();
        T Fetch(SingleCriteria<T, int> criteria);
        T Fetch(ICriteria criteria);
        T Update(T entity);
        void Delete(T obj);
    }
}
