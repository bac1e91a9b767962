// Stand-in for CSLA .NET 3.8 collections: the editable list (children, deleted list, undo, child
// save), the read-only list and the name/value list.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Csla.Core;
using Csla.Validation;

namespace Csla
{
    /// <summary>
    /// Access of the object factories to the deleted list of an editable list.
    /// </summary>
    internal interface IDeletedListOwner<C>
    {
        MobileList<C> DeletedList { get; }
    }

    /// <summary>
    /// Access of the object factories to the read-only switch of a read-only list.
    /// </summary>
    internal interface IReadOnlySwitch
    {
        void SetReadOnly(bool value);
    }

    /// <summary>
    /// Editable list of child objects: items become children of the list, removed items that
    /// exist in the database go, marked deleted, to DeletedList until the list is saved.
    /// </summary>
    [Serializable]
    public abstract class BusinessListBase<T, C> : BindingList<C>, IEditableCollection, IExtendedBindingList, IBusinessObject, IParent, IChild, IParentNotify, IDeletedListOwner<C>
        where T : BusinessListBase<T, C>
        where C : IEditableBusinessObject
    {
        private MobileList<C> _deletedList;
        private bool _isChild;
        private IParent _parent;
        private List<C[][]> _undoStates;

        protected MobileList<C> DeletedList
        {
            get
            {
                if (_deletedList == null)
                {
                    _deletedList = new MobileList<C>();
                }
                return _deletedList;
            }
        }

        MobileList<C> IDeletedListOwner<C>.DeletedList
        {
            get { return DeletedList; }
        }

        protected IParent Parent
        {
            get { return _parent; }
        }

        protected bool IsChild
        {
            get { return _isChild; }
        }

        /// <summary>
        /// True when an item was removed or any item has changes.
        /// </summary>
        public bool IsDirty
        {
            get { return DeletedList.Count > 0 || this.Any(i => i.IsDirty); }
        }

        /// <summary>
        /// True when every item is valid.
        /// </summary>
        public bool IsValid
        {
            get { return this.All(i => !(i is IChild) || ((IChild)i).IsValid); }
        }

        void IChild.SetParent(IParent parent)
        {
            _parent = parent;
        }

        void IChild.MarkAsChild()
        {
            _isChild = true;
        }

        private void Adopt(C item)
        {
            IChild child = (object)item as IChild;
            if (child != null)
            {
                child.MarkAsChild();
                child.SetParent(this);
            }
        }

        private void Discard(C item)
        {
            Core.BusinessBase business = (object)item as Core.BusinessBase;
            if (business != null && !business.IsNew)
            {
                business.MarkDeleted();
                DeletedList.Add(item);
            }
        }

        private void NotifyParent(object child)
        {
            IParentNotify parent = _parent as IParentNotify;
            if (parent != null)
            {
                parent.OnChildChanged(child);
            }
        }

        void IParentNotify.OnChildChanged(object child)
        {
            NotifyParent(child);
        }

        protected override void InsertItem(int index, C item)
        {
            Adopt(item);
            base.InsertItem(index, item);
            if (RaiseListChangedEvents)
            {
                NotifyParent(this);
            }
        }

        protected override void RemoveItem(int index)
        {
            Discard(this[index]);
            base.RemoveItem(index);
            if (RaiseListChangedEvents)
            {
                NotifyParent(this);
            }
        }

        protected override void SetItem(int index, C item)
        {
            Discard(this[index]);
            Adopt(item);
            base.SetItem(index, item);
            if (RaiseListChangedEvents)
            {
                NotifyParent(this);
            }
        }

        protected override void ClearItems()
        {
            while (Count > 0)
            {
                RemoveItem(Count - 1);
            }
        }

        protected virtual void DataPortal_Update()
        {
            throw new NotSupportedException(GetType().Name + " no implementa DataPortal_Update");
        }

        /// <summary>
        /// Saves the deleted items and then the live items through their Child_XYZ methods with
        /// the given parameters, and empties the deleted list.
        /// </summary>
        protected void Child_Update(params object[] parameters)
        {
            bool raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            try
            {
                foreach (IChild item in DeletedList.OfType<IChild>().ToList())
                {
                    item.UpdateAsChild(parameters);
                }
                DeletedList.Clear();
                foreach (IChild item in this.OfType<IChild>().ToList())
                {
                    item.UpdateAsChild(parameters);
                }
            }
            finally
            {
                RaiseListChangedEvents = raise;
            }
        }

        void IChild.UpdateAsChild(object[] parameters)
        {
            Child_Update(parameters);
        }

        /// <summary>
        /// Saves a root list through the data portal and returns it.
        /// </summary>
        public virtual T Save()
        {
            // Unlike CSLA, Save here does not refuse a list that still has an undo level open (a
            // CopyState without its UndoChanges or AcceptChanges), and it raises no Saved event. A
            // child list or an invalid list throws, as in CSLA.
            if (IsChild)
            {
                throw new NotSupportedException("Una lista hija se guarda con su padre, no directamente");
            }
            if (!IsValid)
            {
                throw new ValidationException("La lista contiene elementos no válidos");
            }
            if (!IsDirty)
            {
                return (T)this;
            }
            return DataPortal.Update((T)this);
        }

        void IChild.CopyState()
        {
            if (_undoStates == null)
            {
                _undoStates = new List<C[][]>();
            }
            C[][] state = new[] { this.ToArray(), DeletedList.ToArray() };
            _undoStates.Add(state);
            foreach (IChild item in state[0].Concat(state[1]).OfType<IChild>())
            {
                item.CopyState();
            }
        }

        void IChild.UndoChanges()
        {
            if (_undoStates == null || _undoStates.Count == 0)
            {
                return;
            }
            C[][] state = _undoStates[_undoStates.Count - 1];
            _undoStates.RemoveAt(_undoStates.Count - 1);
            foreach (IChild item in state[0].Concat(state[1]).OfType<IChild>())
            {
                item.UndoChanges();
            }
            bool raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            Items.Clear();
            foreach (C item in state[0])
            {
                Items.Add(item);
            }
            DeletedList.Clear();
            DeletedList.AddRange(state[1]);
            RaiseListChangedEvents = raise;
            if (raise)
            {
                ResetBindings();
            }
        }

        void IChild.AcceptChanges()
        {
            if (_undoStates == null || _undoStates.Count == 0)
            {
                return;
            }
            _undoStates.RemoveAt(_undoStates.Count - 1);
            foreach (IChild item in this.Concat(DeletedList).OfType<IChild>())
            {
                item.AcceptChanges();
            }
        }
    }

    /// <summary>
    /// Read-only list: items can be added or removed only while IsReadOnly is false.
    /// </summary>
    [Serializable]
    public abstract class ReadOnlyListBase<T, C> : BindingList<C>, IBusinessObject, IExtendedBindingList, IReadOnlySwitch
        where T : ReadOnlyListBase<T, C>
    {
        private bool _isReadOnly = true;

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            protected set { _isReadOnly = value; }
        }

        void IReadOnlySwitch.SetReadOnly(bool value)
        {
            _isReadOnly = value;
        }

        private void CheckWritable()
        {
            if (_isReadOnly)
            {
                throw new NotSupportedException("La lista es de solo lectura");
            }
        }

        protected override void InsertItem(int index, C item)
        {
            CheckWritable();
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            CheckWritable();
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, C item)
        {
            CheckWritable();
            base.SetItem(index, item);
        }

        protected override void ClearItems()
        {
            CheckWritable();
            base.ClearItems();
        }
    }

    /// <summary>
    /// Read-only list of key/value pairs (lookups).
    /// </summary>
    [Serializable]
    public abstract class NameValueListBase<K, V> : ReadOnlyListBase<NameValueListBase<K, V>, NameValueListBase<K, V>.NameValuePair>
    {
        /// <summary>
        /// This pair does not override ToString, so printing or binding a pair shows its type name.
        /// In CSLA, NameValuePair.ToString returns the text of its Value.
        /// </summary>
        [Serializable]
        public class NameValuePair
        {
            private readonly K _key;
            private readonly V _value;

            public NameValuePair(K key, V value)
            {
                _key = key;
                _value = value;
            }

            public K Key
            {
                get { return _key; }
            }

            public V Value
            {
                get { return _value; }
            }
        }
    }
}
