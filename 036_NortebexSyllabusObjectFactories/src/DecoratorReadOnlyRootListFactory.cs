using Csla.Core;
using Microsoft.Practices.ServiceLocation;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;
using Nortebex.Syllabus.Infrastructure.Logging;

namespace Nortebex.Syllabus.ObjectFactories
{
    /// <summary>
    /// Adds no members. It only narrows the list base to read-only root lists with IReadOnlyChild
    /// items, the item shape the cache manager caches.
    /// </summary>
    public class DecoratorReadOnlyRootListFactory<TL, TI> : DecoratorGenericReadOnlyListFactoryBase<TL, TI>, IReadOnlyRootListFactory<TL, TI>
        where TL : IReadOnlyRootList<TL, TI>
        where TI : IReadOnlyChild
    {
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(ReadOnlyRootListFactory<,>));

        public DecoratorReadOnlyRootListFactory(IGenericDao dao)
            : base(dao)
        {
        }
    }
}
