/*
 * Read-only root whose Id is a plain auto-property rather than a registered CSLA property;
 * IInternalEntity.SetId also sets it.
 */
using Csla.Serialization;
using System;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    [Serializable()]
    public class SyReadOnlyRootBase<T> : SyReadOnlyBase<T>, IReadOnlyRoot, IEntity, IInternalEntity where T : global::Csla.ReadOnlyBase<T>, IEntity
    {
        public int Id { get; set; }

        void IInternalEntity.SetId(int value)
        {
            Id = value;
        }
    }
}
