using Csla;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;

using ILogger = Nortebex.Syllabus.Infrastructure.Logging.ILogger;
using ILoggerFactory = Nortebex.Syllabus.Infrastructure.Logging.ILoggerFactory;

namespace Nortebex.Syllabus.ObjectFactories
{
	/// <summary>
	/// Factory for read-only child lists whose Create runs on the calling side instead of going
	/// through the data portal to the server.
	/// </summary>
	public class ReadOnlyChildListRunLocalFactory<TL, TI> : ReadOnlyChildListFactory<TL, TI>
		where TL : IReadOnlyChildList<TL, TI>
		where TI : IReadOnlyChild
	{
		public ReadOnlyChildListRunLocalFactory(IGenericDao dao) : base(dao)
		{
		}

        /// <summary>
        /// Crea una instancia de un objeto sólo lectura utilizado por los elementos de la 
        /// capa de presentación. El método Create siempre se ejecutará en el mismo hilo de la petición
        /// sin utilizar procesamiento en el lado del servidor.
        /// </summary>
        [RunLocal]
		public override TL Create()
		{
            // The log entry is written before the base creation, so it appears even when
            // base.Create throws.
            log.InfoFormat("Se ha creado una instancia de {0}", typeof(TL).Name);
			return base.Create();
		}

        ///<summary>
        /// Objeto Logger que servirá para registrar la trazabilidad de la aplicación
        ///</summary>
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(ReadOnlyChildListRunLocalFactory<,>));
	}
}
