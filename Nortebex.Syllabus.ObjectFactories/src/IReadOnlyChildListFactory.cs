/*
 * Loads read-only child lists, unfiltered or by criteria; TL is covariant through out.
 */
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;

namespace Nortebex.Syllabus.ObjectFactories {
	public interface IReadOnlyChildListFactory<out TL, TI>
		where TL : IReadOnlyChildList<TL, TI>
		where TI : IReadOnlyChild
	{
		TL Fetch();
		TL Fetch(ICriteria criteria);
	}
}
