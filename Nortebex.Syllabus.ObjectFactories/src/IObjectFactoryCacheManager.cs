/*
 * Cache operations that each take a DAO; list fetches receive a delegate that returns the list,
 * with criteria as an option.
 */
using System;
using System.Collections.Generic;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;
using Nortebex.Syllabus.Infraestructure.DalAdo.Dao;

namespace Nortebex.Syllabus.ObjectFactories
{
    internal interface IObjectFactoryCacheManager
    {
        string Group(IInternalGenericDao dao);
        bool ApplyCache(IInternalGenericDao dao);
        L Fetch<L, I>(Func<L> findFunc, IInternalGenericDao dao) where L : IList<I>;
        L Fetch<L, I>(Func<L> findFunc, IInternalGenericDao dao, ICriteria criteria) where L : IList<I>;
        void Flush(IEditableRoot entity, IInternalGenericDao dao);
    }
}
