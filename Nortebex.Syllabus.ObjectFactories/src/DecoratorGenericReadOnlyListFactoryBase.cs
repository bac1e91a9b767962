using System;
using System.Collections.Generic;
using System.Diagnostics;
using Csla;
using Csla.Core;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;
using Nortebex.Syllabus.Infrastructure.Logging;

namespace Nortebex.Syllabus.ObjectFactories
{
    public abstract class DecoratorGenericReadOnlyListFactoryBase<L, I> : DecoratorGenericFactoryBase<L>
        where L : IList<I>, IBusinessObject
        where I : IEntity
    {
        private static readonly ILogger log = ServiceLocator.Current.GetInstance<ILoggerFactory>().Create(typeof(GenericReadOnlyListFactoryBase<,>));

        protected DecoratorGenericReadOnlyListFactoryBase(IGenericDao dao) : base(dao)
        {
        }

        public L Fetch()
        {
            var stopwatch = Stopwatch.StartNew();
            // Deferred, so the query runs only if the cache manager invokes fetchFunc.
            Func<IList<I>> findFunc = () =>
                                          {
                                              var listado = Dao.FindAll<I>();
                                              return listado;
                                          };

            Func<L> fetchFunc = () => DoFetch(findFunc);
            L result = ObjectFactoryCacheManager.Instance().Fetch<L, I>(fetchFunc, Dao);
            stopwatch.Stop();
            log.InfoFormat("Tiempo del ObjectFactory {0} - {1} : {2}", "GenericReadOnlyListFactoryBase.Fetch()", typeof(L).Name, stopwatch.Elapsed);
            return result;
        }

        public L Fetch(ICriteria criteria)
        {
            // Checked before the cache manager, which reads the criteria's type to build its key.
            Guard.AgainstArgumentNull(criteria, "criteria");

            var stopwatch = Stopwatch.StartNew();
            Func<IList<I>> findFunc = () =>
                                          {
                                              var listado = Dao.FindByCriteria<I>(criteria);
                                              return listado;
                                          };

            Func<L> fetchFunc = () => DoFetch(findFunc);

            L result = ObjectFactoryCacheManager.Instance().Fetch<L, I>(fetchFunc, Dao, criteria);
            stopwatch.Stop();
            log.InfoFormat("Tiempo del ObjectFactory {0} - {1} : {2}", "GenericReadOnlyListFactoryBase.Fetch(ICriteria criteria)", typeof(L).Name, stopwatch.Elapsed);
            return result;
        }

        protected L DoFetch(Func<IList<I>> findFunc)
        {
            var createObject = ServiceLocator.Current.GetInstance<ICreateObject>();
            var result = createObject.CreateInstance<L>();

            IList<I> items = findFunc.Invoke();
            // The list is opened for writing only while the items are added and is locked again
            // before it is returned, so callers always receive a read-only list.
            SetIsReadOnly(result, false);

            // A null result from findFunc throws NullReferenceException here. An empty result
            // gives an empty, read-only list.
            foreach (I item in items)
            {
                result.Add(item);
            }

            SetIsReadOnly(result, true);

            return result;
        }
    }
}
