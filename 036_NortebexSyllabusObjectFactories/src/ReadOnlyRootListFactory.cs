using Microsoft.Practices.ServiceLocation;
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
	}
}
