/*
 * Fetches one read-only root by integer criterion or by a general criteria object.
 */
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ObjectFactories
{
    public interface IReadOnlyRootFactory<T> where T : IReadOnlyRoot
    {
        T Fetch(SingleCriteria<T, int> criteria);
        T Fetch(ICriteria criteria);
    }
}
