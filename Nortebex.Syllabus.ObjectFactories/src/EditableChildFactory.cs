/*
 * Creates new editable child objects for the data portal. An instance of T comes from the
 * ICreateObject service, gets its initial values, is marked as a child and then has its rules
 * checked. The DAO is only handed to the base class.
 */
using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Infrastructure.Logging;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ObjectFactories
{
    public class EditableChildFactory<T> : GenericFactoryBase<T>, IEditableChildFactory<T>
        where T : IEditableChild
    {
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(EditableChildFactory<>));

        public EditableChildFactory(IGenericDao dao)
            : base(dao)
        {
        }

        public override T Create()
        {
            ICreateObject objectCreator = ServiceLocator.Current.GetInstance<ICreateObject>();
            var entity = objectCreator.CreateInstance<T>();
            InitializeValues(entity);
            log.InfoFormat("Se ha creado una instancia de {0}", typeof(T).Name);
            // The child mark is set before CheckRules, and unlike EditableRootFactory.Create there
            // is no MarkNew call.
            MarkAsChild(entity);
            CheckRules(entity);

            return entity;
        }
    }
}
