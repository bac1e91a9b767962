using Csla;
using Csla.Core;
using Csla.Serialization;
using System;
using System.ComponentModel;

namespace Nortebex.Syllabus.Framework.Csla.Base
{
    /// <summary>
    /// Child object identified by an integer Id. Subclasses define Equals(T) and GetHashCode; both
    /// == and Equals(object) treat an object as equal to itself and otherwise delegate to Equals(T).
    /// </summary>
    [Serializable()]
    public abstract class SyEditableChildBase<T> : SyBusinessBase<T>, IEditableChild, IEntity, IInternalEntity where T : SyBusinessBase<T>, IEntity
    {
        protected static PropertyInfo<Int32> IdProperty = RegisterProperty<Int32>(c => c.Id);
        [DataObjectField(true, true)]
        public int Id { get { return GetProperty(IdProperty); } protected set { SetProperty(IdProperty, value); } }

        /// <summary>
        /// The explicit implementation lets infrastructure assign Id while the public setter stays
        /// protected.
        /// </summary>
        void IInternalEntity.SetId(int value)
        {
            Id = value;
        }

        public IParent Parent { get { return base.Parent; } }

        #region Equals

        public override bool Equals(object obj)
        {
            // An object equals itself, so lists find and remove it whatever Equals(T) says;
            // objects that are not a T, including null, are never equal.
            if (ReferenceEquals(this, obj)) return true;
            T other = obj as T;
            return other != null && Equals(other);
        }

        public static bool operator ==(SyEditableChildBase<T> obj1, SyEditableChildBase<T> obj2)
        {
            // Reference checks run first, so Equals is never called on a null operand.
            if (ReferenceEquals(obj1, obj2)) return true;
            if (ReferenceEquals(obj1, null)) return false;
            if (ReferenceEquals(obj2, null)) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(SyEditableChildBase<T> obj1, SyEditableChildBase<T> obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return false;
            if (ReferenceEquals(obj1, null)) return true;
            if (ReferenceEquals(obj2, null)) return true;
            return !obj1.Equals(obj2);
        }

        public abstract override int GetHashCode();
        public abstract bool Equals(T other);
                
        #endregion
    }
}
