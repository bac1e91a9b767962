/*
 * Editable root factory whose Create carries CSLA's RunLocal attribute, so the data portal runs
 * creation on the calling side instead of the server. Create logs and then defers to
 * EditableRootFactory.Create. Fetch, Update and Delete are inherited unchanged.
 */
using Csla;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Infrastructure.Logging;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;

namespace Nortebex.Syllabus.ObjectFactories
{
    public class EditableRootRunLocalFactory<T> : EditableRootFactory<T>
        where T : class, IEditableRoot
    {
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(EditableChildFactory<>));

        public EditableRootRunLocalFactory(IGenericDao dao)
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
