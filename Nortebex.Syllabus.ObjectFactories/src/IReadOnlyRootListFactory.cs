/*
 * Loads read-only root lists unfiltered, by criteria, or one page at a time through paging
 * criteria.
 */
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;

namespace Nortebex.Syllabus.ObjectFactories {
	public interface IReadOnlyRootListFactory<out TL, TI>
		where TL : IReadOnlyRootList<TL, TI>
		where TI : IReadOnlyChild
	{
		TL Fetch();
		TL Fetch(ICriteria criteria);
		TL Fetch(IPagingCriteria criteria);
	}
}
