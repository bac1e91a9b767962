/*
 * Decides, per DAO, whether list fetches go through a cache, and builds the keys for those cache
 * entries. The cached DAOs and their group names are read from the DaoCacheFactoryConfiguration
 * section and kept in a static dictionary keyed by DAO class name. A Fetch on a configured DAO
 * builds a key and returns the cached list on a hit; on a miss it runs the supplied delegate and
 * stores the result, while any other Fetch just runs the delegate. Flush drops a whole group, so a
 * save through one DAO clears every list cached for DAOs sharing that group. Instance hands out
 * one shared manager, wrapped in the timing decorator when configured.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using Csla;
using Csla.Reflection;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Framework.Extensions;
using Nortebex.Syllabus.Infraestructure.DalAdo;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;
using Nortebex.Syllabus.Infrastructure.Caching;
using Nortebex.Syllabus.Infrastructure.Logging;

namespace Nortebex.Syllabus.ObjectFactories
{
    /// <summary>
    /// Implementación que colabora con el fetch del ObjectFactory, con el objeto de generar la cache
    /// en el momento de ejecutar Fetch correspondiente al listado de los catálogos(Países, Tipos de estados, etc).
    /// </summary>
    internal class ObjectFactoryCacheManager : IObjectFactoryCacheManager
    {
        #region Instancias estáticas
        /// <summary>
        /// Read once when the type is initialized; the constructor throws if the section is absent.
        /// </summary>
        private static DalCacheFactorySectionHandler sectionHandler = (DalCacheFactorySectionHandler)ConfigurationManager.GetSection("DaoCacheFactoryConfiguration");
        /// <summary>
        /// Static and shared by every instance. Keyed by each configured DAO's Type value, which is
        /// matched against the DAO's simple class name.
        /// </summary>
        private static ConcurrentDictionary<string, DaoElement> _daoWithCache = new ConcurrentDictionary<string, DaoElement>();
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(ObjectFactoryCacheManager));
        private static IObjectFactoryCacheManager _objectFactoryCacheManager;

        public static IObjectFactoryCacheManager Instance()
        {
            // Only the first call builds the manager and reads the setting. Later calls return the
            // stored instance, so later changes to the setting have no effect in this process.
            if (_objectFactoryCacheManager == null)
            {
                IObjectFactoryCacheManager impl = new ObjectFactoryCacheManager();
                bool applyPerformanceCouter = false;
                // A missing or unparsable value leaves the flag false, so the plain manager is
                // used. Only text that parses as true, in any letter case, turns on the timing
                // decorator.
                bool.TryParse(ConfigurationManager.AppSettings["Syllabus.PerformanceCounter.Apply"],out applyPerformanceCouter);

                if (applyPerformanceCouter)
                    _objectFactoryCacheManager = new DecoratorObjectFactoryCacheManager(impl);
                else
                    _objectFactoryCacheManager = impl; 
            }
            return _objectFactoryCacheManager;            
        }
        #endregion

        /// <summary>
        /// Implementación particular del ICacheManager
        /// </summary>
        public ICacheManager CacheManager { get; set; }

        public ObjectFactoryCacheManager()
        {
            // Because the field in Instance stays null when this throws, every Instance call keeps
            // throwing while the section is missing.
            if (sectionHandler == null)
                throw new Exception("There is not a DaoCacheFactoryConfiguration section on configuration application file.");

            CacheManager = ServiceLocator.Current.GetInstance<ICacheManager>();

            for (int i = 0; i < sectionHandler.Daos.Count; i++)
            {
                // TryAdd keeps the first entry for each type name, so a name repeated in
                // configuration, or a second construction, does not throw.
                _daoWithCache.TryAdd(sectionHandler.Daos[i].Type, sectionHandler.Daos[i]);
            }
        }

        /// <summary>
        ///Provee la posibilidad de poder saber si el Dao actual tiene que 
        ///trabajar con cache.
        /// </summary>
        /// <param name="dao"></param>
        /// <returns>True si el Dao actual debe trabajar con cache. False sino</returns>
        public bool ApplyCache(IInternalGenericDao dao)
        {
            // Only the class name is compared, without its namespace: a configured Type of FooDao
            // matches any DAO class named FooDao.
            return _daoWithCache.ContainsKey(dao.GetType().Name);
        }

        /// <summary>
        /// Se usa en el Fetch() para identificade a que conjunto pertenece la información 
        /// obtenida de la base de datos.
        /// </summary>
        /// <param name="dao"></param>
        /// <returns>Una cadena que representa el grupo.</returns>
        public string Group(IInternalGenericDao dao)
        {
            // Throws KeyNotFoundException for a DAO that is not configured, so each caller here
            // checks ApplyCache first.
            return _daoWithCache[dao.GetType().Name].Group;
        }

        public L Fetch<L, I>(Func<L> findFunc, IInternalGenericDao dao) where L : IList<I>
        {
            // With no braces, the inner if is the whole body of the outer one. If either test
            // fails, control falls through to the uncached call at the end.
            if (ApplyCache(dao))
                if (typeof(I) == typeof(ItemInfo) || typeof(I).Implements<IReadOnlyChild>() )
                {
                    // The key uses only the DAO and list type names, for example
                    // FooDao_FooList_Fetch, so there is one cached full list per DAO and list
                    // type.
                    var key = string.Format("{0}_{1}_{2}", dao.GetType().Name, typeof(L).Name,"Fetch");
                    var group = Group(dao);

                    // A null from the cache counts as a miss.
                    var result = CacheManager.GetData(key, group);

                    if (result != null)
                    {
                        log.InfoFormat("Obtener listado desde el cache. Clave {0} y Grupo {1} ", key, group );
                        return (L)result;
                    }

                    var resultReadOnlyChild = findFunc.Invoke();
                    // Stored under the DAO's group so that Flush can drop it.
                    CacheManager.Add(key, resultReadOnlyChild, group, 0);
                    log.InfoFormat("Guardar listado en el cache. Clave {0} y Grupo {1} ", key, group );

                    return resultReadOnlyChild;
                }
            return findFunc.Invoke();
        }

        public L Fetch<L, I>(Func<L> findFunc, IInternalGenericDao dao, ICriteria criteria) where L : IList<I>
        {
            if (ApplyCache(dao))
                if (typeof (I).Implements<IReadOnlyChild>())
                {
                    if (criteria.GetType().IsGenericType && criteria.GetType().GetGenericTypeDefinition() == typeof(SingleCriteria<,>))
                    {
                        // Read by reflection because the SingleCriteria type arguments are not
                        // known here.
                        var theValue = MethodCaller.CallPropertyGetter(criteria, "Value");
                        if (theValue != null)
                        {
                            // The Name of a closed generic type omits its arguments. A
                            // SingleCriteria<FooList,int> with Value 5 gives SingleCriteria`2_5,
                            // and with item type FooInfo the key
                            // FooDao_FooInfo_Fetch_Criteria_SingleCriteria`2_5.
                            theValue = criteria.GetType().Name + "_" + theValue;
                            var key = string.Format("{0}_{1}_{2}_{3}", dao.GetType().Name, typeof(I).Name, "Fetch_Criteria", theValue);

                            var group = Group(dao);
                            var result = CacheManager.GetData(key, group);

                            if (result != null)
                            {
                                log.InfoFormat("Obtener listado desde el cache. Clave {0} y Grupo {1}", key, group);
                                return (L) result;
                            }

                            var readOnlyChild = findFunc.Invoke();
                            CacheManager.Add(key, readOnlyChild, Group(dao), 0);
                            log.InfoFormat("Guardar listado desde el cache. Clave {0} y Grupo {1}", key, group);
                            return readOnlyChild;
                        }
                    }
                    else if (criteria.GetType().Implements<ILookupCriteria>())
                    {
                        var theCriteria = criteria as ILookupCriteria;
                        // A null Codigo skips caching and falls through to the uncached fetch.
                        if (theCriteria.Codigo != null)
                        {
                            // Unlike the SingleCriteria key, this one includes the list type name,
                            // plus Codigo and SinNoDefinido, so lookups that differ in either
                            // value are cached apart.
                            var theValue = typeof(L).Name + "_" + criteria.GetType().Name + "_" + theCriteria.Codigo + "_" + theCriteria.SinNoDefinido;
                            var key = string.Format("{0}_{1}_{2}_{3}", dao.GetType().Name, typeof(I).Name, "Fetch_Criteria", theValue);

                            var group = Group(dao);
                            var result = CacheManager.GetData(key, group);

                            if (result != null)
                            {
                                log.InfoFormat("Obtener listado desde el cache. Clave {0} y Grupo {1}", key, group);
                                return (L) result;
                            }

                            L readOnlyChild = findFunc.Invoke();
                            CacheManager.Add(key, readOnlyChild, group, 0);
                            log.InfoFormat("Guadar listado desde el cache. Clave {0} y Grupo {1}", key, group);
                            return readOnlyChild;
                        }
                    }
                    else if (criteria.GetType().Implements<ICacheKeyGenerator>())
                    {
                        var theCriteria = criteria as ICacheKeyGenerator;
                        if ( theCriteria != null)
                        {
                            // The criteria supplies the distinguishing part through
                            // GenerateUniqueKey. The criteria type name is added in front, so
                            // equal generated keys from different criteria types stay apart.
                            var theValue = criteria.GetType().Name + "_" + theCriteria.GenerateUniqueKey();
                            var key = string.Format("{0}_{1}_{2}_{3}", dao.GetType().Name, typeof(I).Name, "Fetch_Criteria", theValue);

                            var group = Group(dao);
                            var result = CacheManager.GetData(key, group);

                            if (result != null)
                            {
                                log.InfoFormat("Obtener listado desde el cache. Clave {0} y Grupo {1}", key, group);
                                return (L)result;
                            }

                            L readOnlyChild = findFunc.Invoke();
                            CacheManager.Add(key, readOnlyChild, group, 0);
                            log.InfoFormat("Guardar listado desde el cache. Clave {0} y Grupo {1}", key, group);
                            return readOnlyChild;
                        }
                    }
                }
            // Shared fallback for every case that is not cached: the delegate runs each time.
            return findFunc.Invoke();
        }

        public void Flush(IEditableRoot entity, IInternalGenericDao dao)
        {
            // A DAO that is not configured flushes nothing. Otherwise the whole group is cleared,
            // including lists of other DAOs configured with the same group.
            if (ApplyCache(dao))
            {
                var group = Group(dao);
                log.InfoFormat("Clear cache. Group {0}", group);
                CacheManager.Flush(group);
            }
        }
    }
}
