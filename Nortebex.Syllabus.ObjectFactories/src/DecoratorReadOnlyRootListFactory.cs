/*
 * Fetches one page of a read-only root list and logs the elapsed time. The DAO page is built into
 * the list through the inherited DoFetch. The page's total row count is then copied onto the list
 * when the list type supports paging.
 */
using Csla.Core;
using System.Diagnostics;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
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

        /// <summary>
        /// Like ReadOnlyRootListFactory.Fetch(IPagingCriteria), timed.
        /// </summary>
        public TL Fetch(IPagingCriteria criteria)
        {
            Guard.AgainstArgumentNull(criteria, "criteria");
            var stopwatch = Stopwatch.StartNew();
            IPagedList<TI> pagina = null;
            // The lambda stores the DAO page in pagina when DoFetch invokes it. DoFetch is called
            // directly here, so paged lists skip the cache manager.
            TL lista = DoFetch(() => pagina = Dao.FindByPagingCriteria<TI>(criteria));
            var paginada = lista as IPagedList<TI>;
            if (paginada != null)
            {
                // Keeps the count of all matching rows, not the page size. For example, a 20-item
                // page out of 135 rows sets 135.
                paginada.TotalResultSetCount = pagina.TotalResultSetCount;
            }
            stopwatch.Stop();
            log.InfoFormat("Tiempo del ObjectFactory {0} - {1} : {2}", "ReadOnlyRootListFactory.Fetch(IPagingCriteria criteria)", typeof(TL).Name, stopwatch.Elapsed);
            return lista;
        }
    }
}
