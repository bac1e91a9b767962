/*
 * Loads editable child lists of TI items through the generic DAO. Each Fetch overload only picks
 * the query: all rows, rows matching a criteria object, or rows whose parent id is criteria.Value.
 * The query is wrapped in a delegate that runs only when DoFetch invokes it.
 */
using System;
using System.Collections.Generic;
using Csla;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Infrastructure.Logging;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;

namespace Nortebex.Syllabus.ObjectFactories
{
    public partial class EditableChildListFactory<TL, TI> : GenericFactoryBase<TL>, IEditableChildListFactory<TL, TI>
        where TL : BusinessListBase<TL, TI>, IList<TI>
        where TI : IEntity, IEditableChild
    {
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(EditableChildListFactory<,>));

        public EditableChildListFactory(IGenericDao dao)
            : base(dao)
        {
        }

        public TL Fetch()
        {
            Func<IList<TI>> findFunc = () => Dao.FindAll<TI>();
            return DoFetch(findFunc);
        }

        public TL Fetch(ICriteria criteria)
        {
            // Checked here because inside the lambda a null criteria would only fail later, when
            // DoFetch runs the query.
            Guard.AgainstArgumentNull(criteria, "criteria");
            return DoFetch(() => Dao.FindByCriteria<TI>(criteria));
        }

        public TL Fetch(SingleCriteria<TL, int> criteria)
        {
            Guard.AgainstArgumentNull(criteria, "criteria");
            // The int carried by the SingleCriteria is used as the parent's id, not the list's own
            // id.
            return DoFetch(() => Dao.FindByParentId<TI>(criteria.Value));
        }
    }
}
