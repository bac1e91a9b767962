/*
 * Loads lookup lists, either all items or filtered by criteria; the out modifier makes TL
 * covariant.
 */
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;

namespace Nortebex.Syllabus.ObjectFactories {
	public interface ILookupFactory<out TL, TI>
		where TL : ILookup<TL, TI>
		where TI : IItemInfo
	{
		TL Fetch();
		TL Fetch(ICriteria criteria);
	}
}
