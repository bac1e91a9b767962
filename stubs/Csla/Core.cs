// Stand-in for CSLA .NET 3.8, Csla.Core: the editable business object base (state, fields, rules,
// parent links, n-level undo), the field manager and the marker interfaces the project names.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Csla.Reflection;
using Csla.Validation;

namespace Csla.Core
{
    /// <summary>
    /// Marker of every business object.
    /// </summary>
    public interface IBusinessObject
    {
    }

    /// <summary>
    /// State of an editable object as read by the data access code.
    /// </summary>
    public interface IEditableBusinessObject : IBusinessObject
    {
        bool IsNew { get; }

        bool IsDeleted { get; }

        bool IsDirty { get; }

        bool IsSelfDirty { get; }
    }

    /// <summary>
    /// Marker of read-only objects.
    /// </summary>
    public interface IReadOnlyObject : IBusinessObject
    {
    }

    /// <summary>
    /// Marker of an object that holds child objects (the type of a child's Parent).
    /// </summary>
    public interface IParent
    {
    }

    /// <summary>
    /// Marker of editable collections.
    /// </summary>
    public interface IEditableCollection
    {
    }

    /// <summary>
    /// Binding list of the framework; its item count is read by the list validation attributes.
    /// </summary>
    public interface IExtendedBindingList
    {
        int Count { get; }
    }

    /// <summary>
    /// A list that knows the total number of rows of the query that filled it.
    /// </summary>
    public interface IReportTotalRowCount
    {
        int TotalRowCount { get; }
    }

    /// <summary>
    /// Metadata of a registered property.
    /// </summary>
    public interface IPropertyInfo
    {
        string Name { get; }

        string FriendlyName { get; }

        Type Type { get; }

        object DefaultValue { get; }
    }

    /// <summary>
    /// Arguments of the ChildChanged event: the child object that changed.
    /// </summary>
    public class ChildChangedEventArgs : EventArgs
    {
        internal ChildChangedEventArgs(object childObject)
        {
            ChildObject = childObject;
        }

        public object ChildObject { get; private set; }
    }

    /// <summary>
    /// Serializable list (the deleted list of editable collections).
    /// </summary>
    [Serializable]
    public class MobileList<T> : List<T>
    {
    }

    /// <summary>
    /// What a parent needs from its child objects and child lists.
    /// </summary>
    internal interface IChild
    {
        void SetParent(IParent parent);

        void MarkAsChild();

        bool IsDirty { get; }

        bool IsValid { get; }

        void CopyState();

        void UndoChanges();

        void AcceptChanges();

        void UpdateAsChild(object[] parameters);
    }

    /// <summary>
    /// A parent told by its children that they changed.
    /// </summary>
    internal interface IParentNotify
    {
        void OnChildChanged(object child);
    }

    /// <summary>
    /// One stored property value.
    /// </summary>
    [Serializable]
    internal class FieldData
    {
        public string Name;
        public object Value;
    }

    /// <summary>
    /// Holds the values of the registered properties of one object, keyed by property name. A field
    /// exists once a value has been loaded or set.
    /// </summary>
    [Serializable]
    public class FieldDataManager
    {
        private List<FieldData> _fields = new List<FieldData>();

        internal FieldDataManager()
        {
        }

        private FieldData Find(string name)
        {
            foreach (FieldData field in _fields)
            {
                if (field.Name == name)
                {
                    return field;
                }
            }
            return null;
        }

        internal object Read(IPropertyInfo propertyInfo)
        {
            FieldData field = Find(propertyInfo.Name);
            return field != null ? field.Value : propertyInfo.DefaultValue;
        }

        internal void Load(IPropertyInfo propertyInfo, object value)
        {
            FieldData field = Find(propertyInfo.Name);
            if (field == null)
            {
                field = new FieldData { Name = propertyInfo.Name };
                _fields.Add(field);
            }
            field.Value = value;
        }

        public bool FieldExists(IPropertyInfo propertyInfo)
        {
            return Find(propertyInfo.Name) != null;
        }

        /// <summary>
        /// The field values that are editable child objects or editable child lists.
        /// </summary>
        public List<object> GetChildren()
        {
            return _fields.Select(f => f.Value).Where(v => v is IEditableBusinessObject || v is IEditableCollection).ToList();
        }

        /// <summary>
        /// Saves every child object or list through its Child_Insert/Child_Update/Child_DeleteSelf
        /// methods, passing the given parameters (usually the parent).
        /// </summary>
        public void UpdateChildren(params object[] parameters)
        {
            foreach (IChild child in Children.ToList())
            {
                child.UpdateAsChild(parameters ?? new object[] { null });
            }
        }

        internal IEnumerable<IChild> Children
        {
            get { return _fields.Select(f => f.Value).OfType<IChild>(); }
        }

        internal List<FieldData> Copy()
        {
            return _fields.Select(f => new FieldData { Name = f.Name, Value = f.Value }).ToList();
        }

        internal void Restore(List<FieldData> fields)
        {
            _fields = fields;
        }
    }

    /// <summary>
    /// Base of editable business objects: new/dirty/deleted/child state, registered property
    /// values, validation rules, parent link with ChildChanged notification and n-level undo.
    /// </summary>
    [Serializable]
    public abstract class BusinessBase : IEditableBusinessObject, IParent, INotifyPropertyChanged, IChild, IParentNotify
    {
        private static readonly Dictionary<Type, FieldInfo[]> _undoableFields = new Dictionary<Type, FieldInfo[]>();

        private bool _isNew = true;
        private bool _isDeleted;
        private bool _isDirty = true;
        private bool _isChild;
        private IParent _parent;
        private FieldDataManager _fieldManager;
        private ValidationRules _validationRules;
        private List<UndoState> _undoStates;
        [NonSerialized]
        private int _bypassCount;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        [field: NonSerialized]
        public event EventHandler<ChildChangedEventArgs> ChildChanged;

        protected BusinessBase()
        {
            Initialize();
        }

        #region State

        public bool IsNew
        {
            get { return _isNew; }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        public virtual bool IsSelfDirty
        {
            get { return _isDirty; }
        }

        /// <summary>
        /// True when the object or any of its child objects or lists has changes.
        /// </summary>
        public bool IsDirty
        {
            get { return IsSelfDirty || FieldManager.Children.Any(c => c.IsDirty); }
        }

        /// <summary>
        /// True when the object breaks no rule and all its children are valid.
        /// </summary>
        public bool IsValid
        {
            get { return ValidationRules.IsValid && FieldManager.Children.All(c => c.IsValid); }
        }

        protected bool IsChild
        {
            get { return _isChild; }
        }

        protected IParent Parent
        {
            get { return _parent; }
        }

        internal void MarkNew()
        {
            _isNew = true;
            _isDeleted = false;
            _isDirty = true;
        }

        internal void MarkOld()
        {
            _isNew = false;
            _isDirty = false;
        }

        internal void CheckRules()
        {
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// Marks a root object for deletion; the next save deletes it.
        /// </summary>
        public void Delete()
        {
            if (_isChild)
            {
                throw new NotSupportedException("A child object is deleted through its parent.");
            }
            MarkDeleted();
        }

        internal void MarkDeleted()
        {
            _isDeleted = true;
            _isDirty = true;
        }

        protected void MarkAsChild()
        {
            _isChild = true;
        }

        void IChild.MarkAsChild()
        {
            MarkAsChild();
        }

        void IChild.SetParent(IParent parent)
        {
            _parent = parent;
        }

        #endregion

        #region Properties

        protected FieldDataManager FieldManager
        {
            get
            {
                if (_fieldManager == null)
                {
                    _fieldManager = new FieldDataManager();
                }
                return _fieldManager;
            }
        }

        protected ValidationRules ValidationRules
        {
            get
            {
                if (_validationRules == null)
                {
                    _validationRules = new ValidationRules(this);
                }
                return _validationRules;
            }
        }

        public BrokenRulesCollection BrokenRulesCollection
        {
            get { return ValidationRules.GetBrokenRules(); }
        }

        protected P GetProperty<P>(PropertyInfo<P> propertyInfo)
        {
            return ReadProperty(propertyInfo);
        }

        protected P ReadProperty<P>(PropertyInfo<P> propertyInfo)
        {
            return (P)FieldManager.Read(propertyInfo);
        }

        /// <summary>
        /// Stores the value without marking the object dirty, checking rules or raising events; a
        /// child object or list gets this object as its parent.
        /// </summary>
        protected void LoadProperty<P>(PropertyInfo<P> propertyInfo, P newValue)
        {
            FieldManager.Load(propertyInfo, newValue);
            IChild child = newValue as IChild;
            if (child != null)
            {
                child.SetParent(this);
            }
        }

        /// <summary>
        /// Stores a changed value, marks the object dirty, checks the property's rules (and those of
        /// its dependent properties) and raises PropertyChanged and the parent's ChildChanged. Inside
        /// BypassPropertyChecks it only stores the value.
        /// </summary>
        protected void SetProperty<P>(PropertyInfo<P> propertyInfo, P newValue)
        {
            if (_bypassCount > 0)
            {
                LoadProperty(propertyInfo, newValue);
                return;
            }
            if (Equals(ReadProperty(propertyInfo), newValue))
            {
                return;
            }
            LoadProperty(propertyInfo, newValue);
            _isDirty = true;
            ValidationRules.CheckRules(propertyInfo);
            OnPropertyChanged(propertyInfo.Name);
            NotifyParent(this);
        }

        protected P GetPropertyConvert<F, P>(PropertyInfo<F> propertyInfo)
        {
            return (P)Utilities.CoerceValue(typeof(P), GetProperty(propertyInfo));
        }

        protected void SetPropertyConvert<F, P>(PropertyInfo<F> propertyInfo, P newValue)
        {
            SetProperty(propertyInfo, (F)Utilities.CoerceValue(typeof(F), newValue));
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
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
            EventHandler<ChildChangedEventArgs> handler = ChildChanged;
            if (handler != null)
            {
                handler(this, new ChildChangedEventArgs(child));
            }
            NotifyParent(child);
        }

        internal IDisposable BypassPropertyChecks()
        {
            _bypassCount++;
            return new BypassScope(this);
        }

        [Serializable]
        private sealed class BypassScope : IDisposable
        {
            private BusinessBase _target;

            public BypassScope(BusinessBase target)
            {
                _target = target;
            }

            public void Dispose()
            {
                if (_target != null)
                {
                    _target._bypassCount--;
                    _target = null;
                }
            }
        }

        #endregion

        #region Overridables

        /// <summary>
        /// Called from the constructor (not after deserialization); hooks events.
        /// </summary>
        protected virtual void Initialize()
        {
        }

        /// <summary>
        /// Registers the rules of the type, once per type. The base adds one rule per
        /// ValidationAttribute found on the public properties.
        /// </summary>
        protected virtual void AddBusinessRules()
        {
            ValidationRules.AddDataAnnotations();
        }

        /// <summary>
        /// Registers per-property authorization rules, once per type; the project adds none.
        /// </summary>
        protected virtual void AddAuthorizationRules()
        {
        }

        internal void InitializeRules()
        {
            AddBusinessRules();
            AddAuthorizationRules();
        }

        [OnDeserialized]
        private void OnDeserializedHandler(StreamingContext context)
        {
            OnDeserialized(context);
        }

        /// <summary>
        /// Called after deserialization, where event handlers are hooked again.
        /// </summary>
        protected virtual void OnDeserialized(StreamingContext context)
        {
        }

        protected virtual void DataPortal_Create()
        {
            ValidationRules.CheckRules();
        }

        protected virtual void DataPortal_Insert()
        {
            throw new NotSupportedException(GetType().Name + " no implementa DataPortal_Insert");
        }

        protected virtual void DataPortal_Update()
        {
            throw new NotSupportedException(GetType().Name + " no implementa DataPortal_Update");
        }

        protected virtual void DataPortal_DeleteSelf()
        {
            throw new NotSupportedException(GetType().Name + " no implementa DataPortal_DeleteSelf");
        }

        protected virtual void Child_Create()
        {
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// Saves this child by its state through Child_DeleteSelf, Child_Insert or Child_Update.
        /// </summary>
        void IChild.UpdateAsChild(object[] parameters)
        {
            if (!IsDirty)
            {
                return;
            }
            if (_isDeleted)
            {
                if (!_isNew)
                {
                    MethodCaller.CallRequired(this, "Child_DeleteSelf", parameters);
                }
                MarkNew();
            }
            else if (_isNew)
            {
                MethodCaller.CallRequired(this, "Child_Insert", parameters);
                MarkOld();
            }
            else
            {
                MethodCaller.CallRequired(this, "Child_Update", parameters);
                MarkOld();
            }
        }

        #endregion

        #region Undo

        [Serializable]
        private sealed class UndoState
        {
            public List<FieldData> Fields;
            public object[] Values;
            public bool IsNew;
            public bool IsDeleted;
            public bool IsDirty;
            public object BrokenRules;
        }

        /// <summary>
        /// Fields of the business classes (outside this assembly) copied by undo: not NotUndoable,
        /// not NonSerialized, not readonly, not event delegates.
        /// </summary>
        private FieldInfo[] UndoableFields
        {
            get
            {
                Type type = GetType();
                lock (_undoableFields)
                {
                    FieldInfo[] fields;
                    if (!_undoableFields.TryGetValue(type, out fields))
                    {
                        List<FieldInfo> list = new List<FieldInfo>();
                        for (Type t = type; t != null && t.Assembly != typeof(BusinessBase).Assembly; t = t.BaseType)
                        {
                            list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                                .Where(f => !f.IsNotSerialized && !f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType)
                                            && !f.IsDefined(typeof(NotUndoableAttribute), false)));
                        }
                        fields = list.ToArray();
                        _undoableFields[type] = fields;
                    }
                    return fields;
                }
            }
        }

        /// <summary>
        /// Starts an edit level: takes a snapshot of the fields and state (children too).
        /// </summary>
        public void BeginEdit()
        {
            ((IChild)this).CopyState();
        }

        /// <summary>
        /// Restores the snapshot of the last edit level (children too).
        /// </summary>
        public void CancelEdit()
        {
            ((IChild)this).UndoChanges();
        }

        /// <summary>
        /// Keeps the changes of the last edit level (children too).
        /// </summary>
        public void ApplyEdit()
        {
            ((IChild)this).AcceptChanges();
        }

        void IChild.CopyState()
        {
            if (_undoStates == null)
            {
                _undoStates = new List<UndoState>();
            }
            _undoStates.Add(new UndoState
            {
                Fields = FieldManager.Copy(),
                Values = UndoableFields.Select(f => f.GetValue(this)).ToArray(),
                IsNew = _isNew,
                IsDeleted = _isDeleted,
                IsDirty = _isDirty,
                BrokenRules = ValidationRules.CopyBrokenRules()
            });
            foreach (IChild child in FieldManager.Children)
            {
                child.CopyState();
            }
        }

        void IChild.UndoChanges()
        {
            if (_undoStates == null || _undoStates.Count == 0)
            {
                return;
            }
            UndoState state = _undoStates[_undoStates.Count - 1];
            _undoStates.RemoveAt(_undoStates.Count - 1);
            FieldManager.Restore(state.Fields);
            FieldInfo[] fields = UndoableFields;
            for (int i = 0; i < fields.Length; i++)
            {
                fields[i].SetValue(this, state.Values[i]);
            }
            _isNew = state.IsNew;
            _isDeleted = state.IsDeleted;
            _isDirty = state.IsDirty;
            ValidationRules.RestoreBrokenRules(state.BrokenRules);
            foreach (IChild child in FieldManager.Children)
            {
                child.UndoChanges();
            }
        }

        void IChild.AcceptChanges()
        {
            if (_undoStates == null || _undoStates.Count == 0)
            {
                return;
            }
            _undoStates.RemoveAt(_undoStates.Count - 1);
            foreach (IChild child in FieldManager.Children)
            {
                child.AcceptChanges();
            }
        }

        #endregion
    }
}
