/*
 * Creates, reads, saves and deletes editable root objects through a generic DAO. New objects come
 * from ICreateObject and are marked new. Fetched objects are marked old. Both kinds have their
 * rules checked before they are returned. Saving runs inside a TransactionScope and flushes the
 * cache entries tied to the DAO. Deleting marks the object and then goes through the same save
 * path.
 */
using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Infrastructure.Logging;
using System.Transactions;
using Csla;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;

namespace Nortebex.Syllabus.ObjectFactories
{
    public class EditableRootFactory<T> : GenericFactoryBase<T>, IEditableRootFactory<T>
        where T : class, IEditableRoot
    {
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(EditableRootFactory<>));

        public EditableRootFactory(IGenericDao dao)
            : base(dao)
        {
        }
      
        public override T Create()
        {
            var objectCreator = ServiceLocator.Current.GetInstance<ICreateObject>();
            var entity = objectCreator.CreateInstance<T>();
            InitializeValues(entity);
            MarkNew(entity);
            CheckRules(entity);
            log.InfoFormat("Se ha creado una instancia de {0}", typeof(T).Name);

            return entity;
        }
      
        public T Fetch(SingleCriteria<T, int> criteria)
        {
            T entity = Dao.GetById<T>(criteria.Value);

            // A missing row is returned as null with no marking or rule check, so callers such as
            // Delete(criteria) must test for null.
            if (entity == null)
            {
                return null;
            }

            // MarkOld flags the loaded object as existing and unchanged, so a later save updates
            // it rather than inserting it.
            MarkOld(entity);
            CheckRules(entity);
            log.InfoFormat("Se obtiene una instancia de {0} : {1}", typeof(T).Name, criteria.Value);
            return entity;
        }

        public T Fetch(ICriteria criteria)
        {
            Guard.AgainstArgumentNull(criteria, "criteria");

            T entity = Dao.GetByCriteria<T>(criteria);

            if (entity == null)
            {
                return null;
            }

            MarkOld(entity);
            CheckRules(entity);
            log.InfoFormat("Se obtiene una instancia de {0} con el criterio {1}", typeof(T).Name, criteria);
            return entity;
        }

        /// <summary>
        /// Guarda la entidad con sus hijos: la inserta, actualiza o elimina según su estado, en una
        /// transacción; luego descarta de la caché las listas del grupo de su DAO.
        /// </summary>
        public T Update(T entity)
        {
            using (var scope = new TransactionScope())
            {
                T result = Dao.Save(entity);
                // The flush runs before Complete. If it throws, the scope is disposed without
                // completing and the save is rolled back.
                ObjectFactoryCacheManager.Instance().Flush(result, Dao);
                scope.Complete();
                log.InfoFormat("Se guarda una instancia de {0} : {1}", typeof(T).Name, result.Id);
                return result;
            }
        }

        /// <summary>
        /// Elimina la entidad, aunque no se haya marcado para eliminar.
        /// </summary>
        public void Delete(T obj)
        {
            ((global::Csla.Core.BusinessBase)(object)obj).Delete();
            // The line above only marks the object for deletion, through a cast that throws
            // InvalidCastException if T does not derive from Csla.Core.BusinessBase. This Update
            // call performs the removal.
            Update(obj);
        }

        /// <summary>
        /// Elimina la entidad del id; si no existe no hace nada.
        /// </summary>
        public void Delete(SingleCriteria<T, int> criteria)
        {
            // Loading first makes a missing id a no-op, at the cost of a read and a rule check
            // before the delete.
            T entity = Fetch(criteria);
            if (entity != null)
            {
                Delete(entity);
            }
        }
    }
}
