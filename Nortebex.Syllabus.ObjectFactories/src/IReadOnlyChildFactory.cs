/*
 * Fetches one read-only child object by a single integer criterion.
 */
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;

namespace Nortebex.Syllabus.ObjectFactories {
	public interface IReadOnlyChildFactory<T> where T : IReadOnlyChild {
				
		T Fetch(SingleCriteria<T, int> criteria);		
	}
}
