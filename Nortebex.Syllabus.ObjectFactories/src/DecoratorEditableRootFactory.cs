/*
 * Timed CSLA object factory for editable roots: it creates new instances, loads existing ones by
 * id or by criteria, saves them in a transaction and deletes them. New objects are marked new, and
 * loaded ones are marked old, so CSLA state matches where the object came from; both then have
 * their rules checked. Every save goes through Update, which also clears the cache group
 * registered for the DAO, so cached lists are refetched after a change. Delete reuses Update after
 * flagging the object as deleted.
 */
using System.Diagnostics;
using System.Transactions;
using Csla;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;
using Nortebex.Syllabus.Infrastructure.Logging;

namespace Nortebex.Syllabus.ObjectFactories
{
    public class DecoratorEditableRootFactory<T> : DecoratorGenericFactoryBase<T>, IEditableRootFactory<T>
        where T : class, IEditableRoot
    {
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(DecoratorEditableRootFactory<>));

        public DecoratorEditableRootFactory(IGenericDao dao)
            : base(dao)
        {
        }

        /// <summary>
        /// Replaces the base Create rather than calling it, so only this method's timing line is
        /// logged. InitializeValues runs before MarkNew and CheckRules, so the rules see the
        /// initialized values.
        /// </summary>
        public override T Create()
        {
            var stopwatch = Stopwatch.StartNew();
            var createObject = ServiceLocator.Current.GetInstance<ICreateObject>();
            T criteria = createObject.CreateInstance<T>();

            InitializeValues(criteria);
            MarkNew(criteria);
            CheckRules(criteria);
            log.InfoFormat("Se ha creado una instancia de {0}", typeof(T).Name);
            stopwatch.Stop();
            log.InfoFormat("Tiempo del ObjectFactory {0}-{1} : {2}", "DecoratorEditableRootFactory.Create", typeof(T), stopwatch.Elapsed);
            return criteria;
        }

        public T Fetch(SingleCriteria<T, int> criteria)
        {
            T result = Dao.GetById<T>(criteria.Value);

            // A missing row yields null rather than an exception, and nothing is marked or
            // checked.
            if (result == null)
                return null;

            MarkOld(result);
            CheckRules(result);
            log.InfoFormat("Se obtiene una instancia de {0} : {1}", typeof (T).Name, criteria.Value);
            return result;
        }

        public T Fetch(ICriteria criteria)
        {
            Guard.AgainstArgumentNull(criteria, "criteria");

            T result = Dao.GetByCriteria<T>(criteria);

            if (result == null)
                return null;

            MarkOld(result);
            CheckRules(result);
            log.InfoFormat("Se obtiene una instancia de {0} con el criterio {1}", typeof(T).Name, criteria);
            return result;
        }

        /// <summary>
        /// Like EditableRootFactory.Update, timed.
        /// </summary>
        public T Update(T entity)
        {
            var stopwatch = Stopwatch.StartNew();
            using (var scope = new TransactionScope())
            {
                T result = Dao.Save(entity);
                // Runs after Save and before Complete, so a Save that throws skips the flush and
                // leaves the cache as it was.
                ObjectFactoryCacheManager.Instance().Flush(result, Dao);
                scope.Complete();
                stopwatch.Stop();
                log.InfoFormat("Tiempo del ObjectFactory {0}-{1} : {2}", "DecoratorEditableRootFactory.Update", typeof(T), stopwatch.Elapsed);
                return result;
            }
        }

        /// <summary>
        /// Flags the object as deleted through CSLA's BusinessBase.Delete and then saves it with
        /// Update, so the deletion runs in a transaction and flushes the cache group. The cast
        /// throws InvalidCastException if T does not derive from BusinessBase.
        /// </summary>
        public void Delete(T obj)
        {
            ((global::Csla.Core.BusinessBase)(object)obj).Delete();
            Update(obj);
        }

        public void Delete(SingleCriteria<T, int> criteria)
        {
            T entity = Fetch(criteria);
            // An id with no row makes this a no-op.
            if (entity != null)
            {
                Delete(entity);
            }
        }
    }
}
