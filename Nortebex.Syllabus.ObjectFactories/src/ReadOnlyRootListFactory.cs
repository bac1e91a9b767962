using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;

using ILogger = Nortebex.Syllabus.Infrastructure.Logging.ILogger;
using ILoggerFactory = Nortebex.Syllabus.Infrastructure.Logging.ILoggerFactory;

namespace Nortebex.Syllabus.ObjectFactories {
	/// <summary>
	/// Read-only root list factory; creation and fetching come from the generic list base.
	/// </summary>
	public class ReadOnlyRootListFactory<TL, TI> : GenericReadOnlyListFactoryBase<TL, TI>, IReadOnlyRootListFactory<TL, TI>
		where TL : IReadOnlyRootList<TL, TI>
		where TI : IReadOnlyChild  
	{
		public ReadOnlyRootListFactory(IGenericDao dao) : base(dao)
		{
	
		}
		
        ///<summary>
        /// Objeto Logger que servirá para registrar la trazabilidad de la aplicación
        ///</summary>
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(ReadOnlyRootListFactory<,>));

        /// <summary>
        /// Una página del resultado, sin pasar por la caché; una lista paginada lleva en
        /// TotalResultSetCount el total de filas sin paginar.
        /// </summary>
        public TL Fetch(IPagingCriteria criteria)
        {
            Guard.AgainstArgumentNull(criteria, "criteria");
            IPagedList<TI> pagina = null;
            TL lista = DoFetch(() => pagina = Dao.FindByPagingCriteria<TI>(criteria));
            var paginada = lista as IPagedList<TI>;
            if (paginada != null)
            {
                paginada.TotalResultSetCount = pagina.TotalResultSetCount;
            }
            log.InfoFormat("Se obtiene la página de {0} desde {1}: {2} de {3}", typeof(TL).Name, criteria.start, lista.Count, pagina.TotalResultSetCount);
            return lista;
        }
	}
}
