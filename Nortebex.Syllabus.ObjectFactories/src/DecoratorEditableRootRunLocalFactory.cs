/*
 * Editable-root factory whose Create carries CSLA's RunLocal attribute, so creating a new object
 * runs in the calling process instead of crossing the data portal. It logs once and defers to the
 * inherited timed Create.
 */
using Csla;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;
using Nortebex.Syllabus.Infrastructure.Logging;

namespace Nortebex.Syllabus.ObjectFactories
{
    public class DecoratorEditableRootRunLocalFactory<T> : DecoratorEditableRootFactory<T> where T : class, IEditableRoot
    {
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(DecoratorEditableRootRunLocalFactory<>));

        public DecoratorEditableRootRunLocalFactory(IGenericDao dao)
            : base(dao)
        {
        }

        [RunLocal]
        public override T Create()
        {
            log.InfoFormat("Se ha creado una instancia de {0} con RunLocal", typeof(T).Name);
            return base.Create();
        }
    }
}
