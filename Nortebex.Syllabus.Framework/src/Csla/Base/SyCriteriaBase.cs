/*
 * Criteria base built on BusinessBase that reports the concrete criteria type T through
 * ObjectType.
 */
using System;
using Csla;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    [Serializable]
    public abstract class SyCriteriaBase<T> : BusinessBase<T>, IBusinessCriteria
        where T : SyCriteriaBase<T>
    {
        public Type ObjectType { get { return typeof(T); } }
    }
}
