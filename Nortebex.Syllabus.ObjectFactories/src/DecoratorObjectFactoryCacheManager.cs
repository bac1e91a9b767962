using System;
using System.Diagnostics;
using System.Collections.Generic;
using Csla;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;
using Nortebex.Syllabus.Infrastructure.Logging;

namespace Nortebex.Syllabus.ObjectFactories
{
    /// <summary>
    /// Implementación que colabora con el fetch del ObjectFactory, con el objeto de generar la cache
    /// en el momento de ejecutar Fetch correspondiente al listado de los catálogos(Países, Tipos de estados, etc).
    /// </summary>
    internal class DecoratorObjectFactoryCacheManager : IObjectFactoryCacheManager
    {
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(DecoratorObjectFactoryCacheManager));
        private IObjectFactoryCacheManager _objectFactoryCacheManager;
        
        /// <summary>
        /// Wraps another IObjectFactoryCacheManager and only adds timing. Every call, with its
        /// arguments and result, is forwarded unchanged.
        /// </summary>
        public DecoratorObjectFactoryCacheManager(IObjectFactoryCacheManager objectFactoryCacheManager)
        {
            _objectFactoryCacheManager = objectFactoryCacheManager;
        }

        /// <summary>
        ///Provee la posibilidad de poder saber si el Dao actual tiene que 
        ///trabajar con cache.
        /// </summary>
        /// <param name="dao"></param>
        /// <returns>True si el Dao actual debe trabajar con cache. False sino</returns>
        public bool ApplyCache(IInternalGenericDao dao)
        {
            // No try/finally here, so if the wrapped call throws, the exception passes through and
            // no timing line is written.
            var stopwatch = Stopwatch.StartNew();
            var resultado = _objectFactoryCacheManager.ApplyCache(dao);
            stopwatch.Stop();
            log.InfoFormat("Tiempo de ObjectFactoryCacheManager - {0} {1}", "ApplyCache", stopwatch.Elapsed);
            return resultado;
        }

        /// <summary>
        /// Se usa en el Fetch() para identificade a que conjunto pertenece la información 
        /// obtenida de la base de datos.
        /// </summary>
        /// <param name="dao"></param>
        /// <returns>Una cadena que representa el grupo.</returns>
        public string Group(IInternalGenericDao dao)
        {
            var stopwatch = Stopwatch.StartNew();
            var resultado = _objectFactoryCacheManager.Group(dao);
            stopwatch.Stop();
            log.InfoFormat("Tiempo de ObjectFactoryCacheManager - {0} {1}", "Group", stopwatch.Elapsed);
            return resultado;
        }

        public L Fetch<L, I>(Func<L> findFunc, IInternalGenericDao dao) where L : IList<I>
        {
            var stopwatch = Stopwatch.StartNew();
            // On a cache miss this time includes findFunc, so misses and hits show clearly
            // different times in the log.
            var resultado = _objectFactoryCacheManager.Fetch<L, I>(findFunc, dao);
            stopwatch.Stop();
            log.InfoFormat("Tiempo de ObjectFactoryCacheManager - {0} {1}", "Fetch(Func<L> findFunc, IInternalGenericDao dao)", stopwatch.Elapsed);
            return resultado;
        }

        public L Fetch<L, I>(Func<L> findFunc, IInternalGenericDao dao, ICriteria criteria) where L : IList<I>
        {
            var stopwatch = Stopwatch.StartNew();
            var resultado = _objectFactoryCacheManager.Fetch<L, I>(findFunc, dao, criteria);
            stopwatch.Stop();
            log.InfoFormat("Tiempo de ObjectFactoryCacheManager - {0} {1}", "Fetch(Func<L> findFunc, IInternalGenericDao dao, ICriteria criteria)", stopwatch.Elapsed);
            return resultado;
        }

        public void Flush(IEditableRoot entity, IInternalGenericDao dao)
        {
            var stopwatch = Stopwatch.StartNew();
            // Timed the same way although nothing is returned, so flushes also show in the timing
            // log.
            _objectFactoryCacheManager.Flush(entity, dao);
            stopwatch.Stop();
            log.InfoFormat("Tiempo de ObjectFactoryCacheManager - {0} {1}", "Flush", stopwatch.Elapsed);
        }
    }
}
