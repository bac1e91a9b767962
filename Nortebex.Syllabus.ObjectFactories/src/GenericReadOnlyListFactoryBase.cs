using System;
using System.Collections.Generic;
using Csla;
using Csla.Core;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.ObjectFactories
{
    public abstract class GenericReadOnlyListFactoryBase<L, I> : GenericFactoryBase<L>
        where L : IList<I>, IBusinessObject
        where I : IEntity
    {
        protected GenericReadOnlyListFactoryBase(Nortebex.Syllabus.Infraestructure.DalAdo.Dao.IGenericDao dao)
            : base(dao)
        {
        }

        public L Fetch()
        {
            Func<IList<I>> findFunc = () => Dao.FindAll<I>();
            Func<L> doFind = () => DoFetch(findFunc);

            return ObjectFactoryCacheManager.Instance().Fetch<L,I>(doFind, Dao);
        }

        public L Fetch(ICriteria criteria)
        {
            Guard.AgainstArgumentNull(criteria, "criteria");

            Func<IList<I>> findFunc = () => Dao.FindByCriteria<I>(criteria);
            Func<L> doFind =()=> DoFetch(findFunc);

            return ObjectFactoryCacheManager.Instance().Fetch<L, I>(doFind, Dao, criteria);
        }

        protected L DoFetch(Func<IList<I>> findFunc)
        {
            var objectCreator = ServiceLocator.Current.GetInstance<ICreateObject>();

            var list = objectCreator.CreateInstance<L>();

            IList<I> entities = findFunc();

            // Items can be added only while the flag is off. An empty result still yields an empty
            // list that ends up read-only, and a null result makes the foreach throw.
            SetIsReadOnly(list, false);
            foreach (var entity in entities)
            {
                list.Add(entity);
            }

            SetIsReadOnly(list, true);
            return list;
        }
    }
}
