// Stand-in for CSLA .NET 3.8, namespace Csla: the generic editable and read-only bases, registered
// property metadata, commands, criteria, the data portal attributes and SmartDate.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Csla.Core;
using Csla.Validation;

namespace Csla
{
    /// <summary>
    /// Metadata of a registered property: name, friendly name (shown in rule messages) and the
    /// value returned before anything is loaded ("" for strings).
    /// </summary>
    [Serializable]
    public class PropertyInfo<T> : IPropertyInfo
    {
        public PropertyInfo(string name)
            : this(name, name)
        {
        }

        public PropertyInfo(string name, string friendlyName)
            : this(name, friendlyName, typeof(T) == typeof(string) ? (T)(object)string.Empty : default(T))
        {
        }

        public PropertyInfo(string name, string friendlyName, T defaultValue)
        {
            Name = name;
            FriendlyName = friendlyName;
            DefaultValue = defaultValue;
        }

        public string Name { get; private set; }

        public string FriendlyName { get; private set; }

        public T DefaultValue { get; private set; }

        object IPropertyInfo.DefaultValue
        {
            get { return DefaultValue; }
        }

        public Type Type
        {
            get { return typeof(T); }
        }
    }

    /// <summary>
    /// Registry of the properties declared by each business type.
    /// </summary>
    internal static class PropertyInfoManager
    {
        private static readonly Dictionary<Type, List<IPropertyInfo>> _registry = new Dictionary<Type, List<IPropertyInfo>>();

        internal static PropertyInfo<P> Register<P>(Type objectType, PropertyInfo<P> info)
        {
            lock (_registry)
            {
                List<IPropertyInfo> list;
                if (!_registry.TryGetValue(objectType, out list))
                {
                    list = new List<IPropertyInfo>();
                    _registry[objectType] = list;
                }
                list.Add(info);
            }
            return info;
        }

        internal static string GetName(LambdaExpression expression)
        {
            Expression body = expression.Body;
            UnaryExpression convert = body as UnaryExpression;
            if (convert != null)
            {
                body = convert.Operand;
            }
            return ((MemberExpression)body).Member.Name;
        }

        /// <summary>
        /// The property registered with that name by the type or one of its bases (their static
        /// fields are initialized first).
        /// </summary>
        internal static IPropertyInfo Find(Type objectType, string name)
        {
            for (Type t = objectType; t != null; t = t.BaseType)
            {
                RuntimeHelpers.RunClassConstructor(t.TypeHandle);
            }
            lock (_registry)
            {
                for (Type t = objectType; t != null; t = t.BaseType)
                {
                    List<IPropertyInfo> list;
                    if (_registry.TryGetValue(t, out list))
                    {
                        IPropertyInfo found = list.Find(p => p.Name == name);
                        if (found != null)
                        {
                            return found;
                        }
                    }
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Base of editable business objects of type T.
    /// </summary>
    [Serializable]
    public abstract class BusinessBase<T> : Core.BusinessBase
        where T : BusinessBase<T>
    {
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> propertyLambdaExpression)
        {
            return RegisterProperty(new PropertyInfo<P>(PropertyInfoManager.GetName(propertyLambdaExpression)));
        }

        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> propertyLambdaExpression, string friendlyName)
        {
            return RegisterProperty(new PropertyInfo<P>(PropertyInfoManager.GetName(propertyLambdaExpression), friendlyName));
        }

        protected static PropertyInfo<P> RegisterProperty<P>(PropertyInfo<P> info)
        {
            return PropertyInfoManager.Register(typeof(T), info);
        }

        protected static PropertyInfo<P> RegisterProperty<P>(Type objectType, PropertyInfo<P> info)
        {
            return PropertyInfoManager.Register(objectType, info);
        }

        /// <summary>
        /// Saves a root object through the data portal (insert, update or delete by its state) and
        /// returns the saved object. An unchanged object is returned as it is.
        /// </summary>
        public virtual T Save()
        {
            if (IsChild)
            {
                throw new NotSupportedException("Un objeto hijo se guarda con su padre, no directamente");
            }
            if (!IsValid && !IsDeleted)
            {
                throw new ValidationException(BrokenRulesCollection.ToString());
            }
            if (!IsDirty)
            {
                return (T)this;
            }
            return DataPortal.Update((T)this);
        }
    }

    /// <summary>
    /// Base of read-only business objects of type T: registered properties loaded once.
    /// </summary>
    [Serializable]
    public abstract class ReadOnlyBase<T> : IReadOnlyObject
        where T : ReadOnlyBase<T>
    {
        private FieldDataManager _fieldManager;

        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> propertyLambdaExpression)
        {
            return RegisterProperty(new PropertyInfo<P>(PropertyInfoManager.GetName(propertyLambdaExpression)));
        }

        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> propertyLambdaExpression, string friendlyName)
        {
            return RegisterProperty(new PropertyInfo<P>(PropertyInfoManager.GetName(propertyLambdaExpression), friendlyName));
        }

        protected static PropertyInfo<P> RegisterProperty<P>(PropertyInfo<P> info)
        {
            return PropertyInfoManager.Register(typeof(T), info);
        }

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

        protected P GetProperty<P>(PropertyInfo<P> propertyInfo)
        {
            return ReadProperty(propertyInfo);
        }

        protected P ReadProperty<P>(PropertyInfo<P> propertyInfo)
        {
            return (P)FieldManager.Read(propertyInfo);
        }

        protected void LoadProperty<P>(PropertyInfo<P> propertyInfo, P newValue)
        {
            FieldManager.Load(propertyInfo, newValue);
        }
    }

    /// <summary>
    /// Base of command objects run on the data portal by DataPortal.Execute.
    /// </summary>
    [Serializable]
    public abstract class CommandBase : IBusinessObject
    {
        protected virtual void DataPortal_Execute()
        {
            throw new NotSupportedException(GetType().Name + " no implementa DataPortal_Execute");
        }
    }

    /// <summary>
    /// A criteria object names the business type it fetches or deletes.
    /// </summary>
    public interface ICriteria
    {
        Type ObjectType { get; }
    }

    [Serializable]
    public abstract class CriteriaBase : ICriteria
    {
        private readonly Type _objectType;

        protected CriteriaBase(Type objectType)
        {
            _objectType = objectType;
        }

        public Type ObjectType
        {
            get { return _objectType; }
        }
    }

    /// <summary>
    /// Criteria made of a single value, for business type B.
    /// </summary>
    [Serializable]
    public class SingleCriteria<B, C> : CriteriaBase
    {
        private readonly C _value;

        public SingleCriteria(C value)
            : base(typeof(B))
        {
            _value = value;
        }

        public C Value
        {
            get { return _value; }
        }
    }

    /// <summary>
    /// Marks a data portal method that runs on the client; with the local portal every method does.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RunLocalAttribute : Attribute
    {
    }

    /// <summary>
    /// Kind of transaction a data portal method runs in.
    /// </summary>
    public enum TransactionalTypes
    {
        TransactionScope
    }

    /// <summary>
    /// Runs a root DataPortal_XYZ method inside the given kind of transaction.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class TransactionalAttribute : Attribute
    {
        public TransactionalAttribute(TransactionalTypes transactionType)
        {
            TransactionType = transactionType;
        }

        public TransactionalTypes TransactionType { get; private set; }
    }

    /// <summary>
    /// Keeps a field out of the n-level undo snapshots.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class NotUndoableAttribute : Attribute
    {
    }

    /// <summary>
    /// A date that may be empty; empty converts to "" and to a null DateTime?.
    /// </summary>
    [Serializable]
    public struct SmartDate
    {
        private readonly DateTime _date;
        private readonly bool _hasDate;

        internal SmartDate(DateTime date)
        {
            _date = date;
            _hasDate = date != DateTime.MinValue;
        }

        internal DateTime Date
        {
            get { return _date; }
        }

        internal static SmartDate Parse(string text)
        {
            return string.IsNullOrEmpty(text) || text.Trim().Length == 0 ? new SmartDate() : new SmartDate(DateTime.Parse(text, CultureInfo.CurrentCulture));
        }

        public override string ToString()
        {
            return _hasDate ? _date.ToString("d", CultureInfo.CurrentCulture) : string.Empty;
        }

        public static explicit operator DateTime(SmartDate value)
        {
            return value._date;
        }

        public static explicit operator DateTime?(SmartDate value)
        {
            return value._hasDate ? value._date : (DateTime?)null;
        }
    }

    /// <summary>
    /// Value conversion used by property conversion and DataMapper.
    /// </summary>
    internal static class Utilities
    {
        internal static object CoerceValue(Type desiredType, object value)
        {
            if (value == null || value is DBNull)
            {
                return desiredType.IsValueType ? Activator.CreateInstance(desiredType) : null;
            }
            if (desiredType.IsInstanceOfType(value))
            {
                return value;
            }
            Type underlying = Nullable.GetUnderlyingType(desiredType);
            if (underlying != null)
            {
                if (value is string && ((string)value).Trim().Length == 0)
                {
                    return null;
                }
                desiredType = underlying;
            }
            if (value is SmartDate)
            {
                SmartDate date = (SmartDate)value;
                if (desiredType == typeof(string))
                {
                    return date.ToString();
                }
                value = date.Date;
            }
            if (desiredType == typeof(SmartDate))
            {
                return value is DateTime ? new SmartDate((DateTime)value) : SmartDate.Parse(value.ToString());
            }
            if (desiredType.IsEnum)
            {
                return value is string ? Enum.Parse(desiredType, (string)value, true) : Enum.ToObject(desiredType, value);
            }
            if (desiredType == typeof(Guid))
            {
                return new Guid(value.ToString());
            }
            return Convert.ChangeType(value, desiredType, CultureInfo.CurrentCulture);
        }
    }
}
