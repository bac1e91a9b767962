/*
 * Reads read-only child objects through the generic DAO, by integer id or by a criteria object.
 * Each fetch logs and then returns the DAO's result directly, without the marking and rule checks
 * EditableRootFactory applies.
 */
using Csla;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Infrastructure.Logging;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;

namespace Nortebex.Syllabus.ObjectFactories
{
    public class ReadOnlyChildFactory<T> : GenericFactoryBase<T>, IReadOnlyChildFactory<T>
        where T : IReadOnlyChild
    {
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(ReadOnlyChildFactory<>));

        public ReadOnlyChildFactory(IGenericDao dao)
            : base(dao)
        {

        }

        public T Fetch(SingleCriteria<T, int> criteria)
        {
            Guard.AgainstArgumentNull(criteria, "criteria");
            // The id is guarded against values below 1 before the DAO is queried.
            Guard.AgainstLessThanValue(criteria.Value, "Id", 1);

            var entity = Dao.GetById<T>(criteria.Value);
            log.InfoFormat("Se obtiene una instancia de {0} : {1}", typeof(T).Name, criteria.Value);
            return entity;
        }

        public T Fetch(ICriteria criteria)
        {
            Guard.AgainstArgumentNull(criteria, "criteria");

            var entity = Dao.GetByCriteria<T>(criteria);
            // Whatever the DAO returns, null included, is passed back, and the criteria object is
            // logged through its string form.
            log.InfoFormat("Se obtiene una instancia de {0} : {1}", typeof(T).Name, criteria);
            return entity;
        }
    }
}
