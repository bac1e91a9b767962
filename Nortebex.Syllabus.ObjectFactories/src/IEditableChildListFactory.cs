/*
 * Fetches a list of entity items by one integer criterion; the list type must also be a business
 * object.
 */
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Csla.Core;
using System.Collections.Generic;

namespace Nortebex.Syllabus.ObjectFactories {
	public interface IEditableChildListFactory<TL, TI>
		where TL : IList<TI>, IBusinessObject
		where TI : IEntity
	{
		TL Fetch(SingleCriteria<TL, int> criteria);		
	}
}
