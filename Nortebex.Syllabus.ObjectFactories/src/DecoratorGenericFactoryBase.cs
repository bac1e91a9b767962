/*
 * Base for the timed object factories: it holds the DAO and builds new business objects. Each
 * Create call resolves ICreateObject from the service locator, instantiates T, runs
 * InitializeValues and logs the elapsed time. Both InitializeValues overloads are virtual and pass
 * the work to DaoHelpers, so subclasses can replace initialization while keeping the Create flow.
 */
using System;
using System.Diagnostics;
using Csla.Core;
using Csla.Server;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;
using Nortebex.Syllabus.Infrastructure.Logging;

namespace Nortebex.Syllabus.ObjectFactories
{
    /// <summary>
    /// Forma parte de la capa de AccesoDatos y se encarga manejar el ciclo de vida de las instancias
    /// Todas las clases <see cref="ObjectFactory"/> deberían extender esta clase.
    /// </summary>
    /// <typeparam name="T">Dominio</typeparam>
    public abstract class DecoratorGenericFactoryBase<T> : ObjectFactory
        where T : IBusinessObject
    {
        /// <summary>
        /// Instancia del Dao. Por lo general <see cref="GenericDaoBase{T}" />
        /// </summary>
        private readonly IInternalGenericDao _dao;

        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(DecoratorGenericFactoryBase<T>));

        protected DecoratorGenericFactoryBase(IGenericDao dao)
        {
            // The cast keeps only DAOs that implement IInternalGenericDao, so any other DAO fails
            // here, at construction. For a null dao the as-cast also yields null, and the
            // dao.GetType() call in the message then throws NullReferenceException instead.
            _dao = dao as IInternalGenericDao;

            if (_dao == null)
                throw new ArgumentOutOfRangeException("dao",
                                                      string.Format(
                                                          "{0} debería implementar la interfaz IInternalGenericDao",
                                                          dao.GetType()));
        }

        internal IInternalGenericDao Dao
        {
            get { return _dao; }
        }

        public virtual T Create()
        {
            var stopwatch = Stopwatch.StartNew();

            var createObject = ServiceLocator.Current.GetInstance<ICreateObject>();
            T obj = createObject.CreateInstance<T>();

            InitializeValues(obj);

            stopwatch.Stop();

            log.InfoFormat("Tiempo del ObjectFactory {0}-{1} : {2}", "DecoratorGenericFactoryBase.Create",typeof(T),stopwatch.Elapsed);
            return obj;
        }

        /// <summary>
        /// Same flow as the parameterless Create, with param passed on to the two-argument
        /// InitializeValues.
        /// </summary>
        public virtual T Create(object param)
        {
            var stopwatch = Stopwatch.StartNew();
            var createObject = ServiceLocator.Current.GetInstance<ICreateObject>();
            T obj = createObject.CreateInstance<T>();

            InitializeValues(obj, param);
            stopwatch.Stop();
            log.InfoFormat("Tiempo del ObjectFactory {0}-{1} : {2}", "DecoratorGenericFactoryBase.Create(object param)", typeof(T), stopwatch.Elapsed);
            return obj;
        }

        protected virtual void InitializeValues(object obj, object param)
        {
            DaoHelpers.InvokeInitializeValues<T>(obj, param);
        }

        protected virtual void InitializeValues(object obj)
        {
            DaoHelpers.InvokeInitializeValues<T>(obj);
        }
    }
}
