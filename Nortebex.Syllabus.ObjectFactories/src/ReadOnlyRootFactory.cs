using Csla;
using Csla.Server;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;

using ILogger = Nortebex.Syllabus.Infrastructure.Logging.ILogger;
using ILoggerFactory = Nortebex.Syllabus.Infrastructure.Logging.ILoggerFactory;

namespace Nortebex.Syllabus.ObjectFactories {
	/// <summary>
	/// Server-side factory that loads one read-only root entity through the shared DAO and logs
	/// every lookup.
	/// </summary>
	public class ReadOnlyRootFactory<T> : GenericFactoryBase<T>, IReadOnlyRootFactory<T>
		where T : IReadOnlyRoot 
	{
		#region Constructor

		public ReadOnlyRootFactory(IGenericDao dao) : base(dao)
		{
		}
		
		#endregion
		
		#region Buscar la entidad
		
		/// <summary>
		/// Busca una entidad por su id.
		/// </summary>
		/// <param name="criteria"> Criterio de busqueda. </param>
		/// <returns> La entidad encontrada. </returns>
		public T Fetch(SingleCriteria<T, int> criteria)
		{
			// Ids below 1 are rejected before reaching the DAO, so 0 or negative values never hit
			// the database.
			Guard.AgainstArgumentNull(criteria, "criteria");
			Guard.AgainstLessThanValue(criteria.Value, "Id", 1);

			var entity = Dao.GetById<T>(criteria.Value);
			
			// Logged only after the DAO returns, so a failing lookup leaves no entry; a null
			// result is still logged.
			log.InfoFormat("Se obtiene una instancia de {0} : {1}", typeof(T).Name, criteria.Value);
			
			return entity;
		}
		
		/// <summary>
		/// Busca una entidad que cumpla los criterios de busqueda.
		/// </summary>
		/// <param name="criteria"> Criterios de busqueda. </param>
		/// <returns> La entidad encontrada. </returns>
		public T Fetch(ICriteria criteria)
		{
			Guard.AgainstArgumentNull(criteria, "criteria");

			// The criteria object is passed unchanged to the DAO, which decides how to match it.
			var entity = Dao.GetByCriteria<T>(criteria);
			
			// The criteria is formatted with its own ToString, so the log text depends on that
			// override.
			log.InfoFormat("Se obtiene una instancia de {0} : {1}", typeof(T).Name, criteria);
			
			return entity;
		}
		
		#endregion
		
        ///<summary>
        /// Objeto Logger que servirá para registrar la trazabilidad de la aplicación
        ///</summary>
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(ReadOnlyRootFactory<>));
	}
}
