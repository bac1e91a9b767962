// Stand-in for CSLA .NET 3.8 data portal (local, in process): root operations in object factory
// mode or through the DataPortal_XYZ methods, child operations through the Child_XYZ methods, the
// application context, the object factory base and the reflection helpers.
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Principal;
using System.Threading;
using System.Transactions;
using System.Web;
using Csla.Core;
using Csla.Reflection;
using Csla.Security;
using Csla.Server;

namespace Csla
{
    /// <summary>
    /// Raised by a root data portal operation; BusinessException is the exception thrown inside.
    /// </summary>
    [Serializable]
    public class DataPortalException : Exception
    {
        public DataPortalException(string message, Exception ex)
            : base(message, ex)
        {
        }

        protected DataPortalException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public Exception BusinessException
        {
            get { return InnerException; }
        }
    }

    /// <summary>
    /// Context of the current request (web) or thread: user and local values.
    /// </summary>
    public static class ApplicationContext
    {
        public enum ExecutionLocations
        {
            Client,
            Server
        }

        private const string LocalContextKey = "Csla.LocalContext";

        [ThreadStatic]
        private static HybridDictionary _localContext;

        /// <summary>
        /// The request's user in a web application, otherwise the thread's principal.
        /// </summary>
        public static IPrincipal User
        {
            get
            {
                HttpContext context = HttpContext.Current;
                return context != null ? context.User : Thread.CurrentPrincipal;
            }
            set
            {
                HttpContext context = HttpContext.Current;
                if (context != null)
                {
                    context.User = value;
                }
                Thread.CurrentPrincipal = value;
            }
        }

        /// <summary>
        /// Values kept for the current request (web) or thread.
        /// </summary>
        public static HybridDictionary LocalContext
        {
            get
            {
                HttpContext context = HttpContext.Current;
                if (context != null)
                {
                    HybridDictionary items = context.Items[LocalContextKey] as HybridDictionary;
                    if (items == null)
                    {
                        items = new HybridDictionary();
                        context.Items[LocalContextKey] = items;
                    }
                    return items;
                }
                if (_localContext == null)
                {
                    _localContext = new HybridDictionary();
                }
                return _localContext;
            }
        }

        /// <summary>
        /// The data portal runs in process, so code always runs on the client side.
        /// </summary>
        public static ExecutionLocations ExecutionLocation
        {
            get { return ExecutionLocations.Client; }
        }
    }

    /// <summary>
    /// Creates, fetches, saves, deletes and executes business objects. A type marked with
    /// [ObjectFactory] is handled by the factory object that the loader named by the appSetting
    /// CslaObjectFactoryLoader returns (methods Create, Fetch, Update, Delete); any other type by its
    /// own DataPortal_XYZ methods. The overload run is the most specific one for the runtime types
    /// of the arguments. Failures come out as DataPortalException.
    /// </summary>
    public static class DataPortal
    {
        private static IObjectFactoryLoader _factoryLoader;

        public static T Create<T>()
        {
            return (T)RunRoot("Create", typeof(T), null, new object[0]);
        }

        public static T Fetch<T>()
        {
            return (T)RunRoot("Fetch", typeof(T), null, new object[0]);
        }

        public static T Fetch<T>(object criteria)
        {
            return (T)RunRoot("Fetch", typeof(T), null, new[] { criteria });
        }

        /// <summary>
        /// Deletes the object of the type named by the criteria's ObjectType.
        /// </summary>
        public static void Delete(object criteria)
        {
            RunRoot("Delete", ((ICriteria)criteria).ObjectType, null, new[] { criteria });
        }

        public static void Delete<T>(object criteria)
        {
            RunRoot("Delete", typeof(T), null, new[] { criteria });
        }

        public static T Execute<T>(T obj)
        {
            return (T)RunRoot("Execute", obj.GetType(), obj, new object[] { obj });
        }

        internal static T Update<T>(T obj)
        {
            return (T)RunRoot("Update", obj.GetType(), obj, new object[] { obj });
        }

        /// <summary>
        /// Creates a child: marks it as child and runs its Child_Create overload for the arguments
        /// (the parameterless one when none takes them).
        /// </summary>
        public static T CreateChild<T>(params object[] parameters)
        {
            object[] args = parameters ?? new object[] { null };
            object target = Activator.CreateInstance(typeof(T), true);
            MarkAsChild(target);
            object[] callArgs;
            MethodInfo method = MethodCaller.FindMethod(typeof(T), "Child_Create", args, out callArgs)
                                ?? MethodCaller.FindMethod(typeof(T), "Child_Create", new object[0], out callArgs);
            if (method != null)
            {
                MethodCaller.Invoke(method, target, callArgs);
            }
            return (T)target;
        }

        /// <summary>
        /// Fetches a child: marks it as child, runs its Child_Fetch overload for the arguments and
        /// marks it old.
        /// </summary>
        public static T FetchChild<T>(params object[] parameters)
        {
            object target = Activator.CreateInstance(typeof(T), true);
            MarkAsChild(target);
            MethodCaller.CallRequired(target, "Child_Fetch", parameters ?? new object[] { null });
            Core.BusinessBase business = target as Core.BusinessBase;
            if (business != null)
            {
                business.MarkOld();
            }
            return (T)target;
        }

        private static void MarkAsChild(object target)
        {
            IChild child = target as IChild;
            if (child != null)
            {
                child.MarkAsChild();
            }
        }

        private static IObjectFactoryLoader FactoryLoader
        {
            get
            {
                if (_factoryLoader == null)
                {
                    string typeName = ConfigurationManager.AppSettings["CslaObjectFactoryLoader"];
                    if (string.IsNullOrEmpty(typeName))
                    {
                        throw new InvalidOperationException("Falta el appSetting CslaObjectFactoryLoader con el tipo del cargador de fábricas");
                    }
                    _factoryLoader = (IObjectFactoryLoader)Activator.CreateInstance(Type.GetType(typeName, true));
                }
                return _factoryLoader;
            }
        }

        private static object RunRoot(string operation, Type objectType, object obj, object[] args)
        {
            try
            {
                Authorize(operation, objectType, obj);
                ObjectFactoryAttribute factory = (ObjectFactoryAttribute)Attribute.GetCustomAttribute(objectType, typeof(ObjectFactoryAttribute), true);
                if (factory != null)
                {
                    object factoryObject = FactoryLoader.GetFactory(factory.FactoryTypeName);
                    object result = Call(factoryObject, operation == "Execute" ? "Update" : operation, args, true);
                    return result ?? obj;
                }
                return RunDirect(operation, objectType, obj, args);
            }
            catch (DataPortalException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new DataPortalException(string.Format("DataPortal.{0} falló ({1})", operation, ex.Message), ex);
            }
        }

        private static object RunDirect(string operation, Type objectType, object obj, object[] args)
        {
            Core.BusinessBase business = obj as Core.BusinessBase;
            switch (operation)
            {
                case "Create":
                    obj = Activator.CreateInstance(objectType, true);
                    Call(obj, "DataPortal_Create", args, false);
                    business = obj as Core.BusinessBase;
                    if (business != null)
                    {
                        business.MarkNew();
                        business.CheckRules();
                    }
                    return obj;
                case "Fetch":
                    obj = Activator.CreateInstance(objectType, true);
                    Call(obj, "DataPortal_Fetch", args, true);
                    business = obj as Core.BusinessBase;
                    if (business != null)
                    {
                        business.MarkOld();
                    }
                    return obj;
                case "Delete":
                    Call(Activator.CreateInstance(objectType, true), "DataPortal_Delete", args, true);
                    return null;
                case "Execute":
                    Call(obj, "DataPortal_Execute", new object[0], true);
                    return obj;
                default:
                    if (business == null)
                    {
                        Call(obj, "DataPortal_Update", new object[0], true);
                    }
                    else if (business.IsDeleted)
                    {
                        if (!business.IsNew)
                        {
                            Call(obj, "DataPortal_DeleteSelf", new object[0], true);
                        }
                        business.MarkNew();
                    }
                    else
                    {
                        Call(obj, business.IsNew ? "DataPortal_Insert" : "DataPortal_Update", new object[0], true);
                        business.MarkOld();
                    }
                    return obj;
            }
        }

        /// <summary>
        /// Runs the overload of the method that best fits the arguments, inside a TransactionScope
        /// when it is marked [Transactional(TransactionalTypes.TransactionScope)].
        /// </summary>
        private static object Call(object target, string methodName, object[] args, bool required)
        {
            object[] callArgs;
            MethodInfo method = MethodCaller.FindMethod(target.GetType(), methodName, args, out callArgs);
            if (method == null)
            {
                if (required)
                {
                    throw MethodCaller.Missing(target.GetType(), methodName, args);
                }
                return null;
            }
            TransactionalAttribute transactional = (TransactionalAttribute)Attribute.GetCustomAttribute(method, typeof(TransactionalAttribute), true);
            if (transactional == null || transactional.TransactionType != TransactionalTypes.TransactionScope)
            {
                return MethodCaller.Invoke(method, target, callArgs);
            }
            using (TransactionScope scope = new TransactionScope())
            {
                object result = MethodCaller.Invoke(method, target, callArgs);
                scope.Complete();
                return result;
            }
        }

        private static void Authorize(string operation, Type objectType, object obj)
        {
            Core.BusinessBase business = obj as Core.BusinessBase;
            bool allowed;
            switch (operation)
            {
                case "Create":
                    allowed = AuthorizationRules.CanCreateObject(objectType);
                    break;
                case "Fetch":
                    allowed = AuthorizationRules.CanGetObject(objectType);
                    break;
                case "Delete":
                    allowed = AuthorizationRules.CanDeleteObject(objectType);
                    break;
                case "Update":
                    allowed = business != null && business.IsDeleted ? AuthorizationRules.CanDeleteObject(objectType)
                        : business != null && business.IsNew ? AuthorizationRules.CanCreateObject(objectType)
                        : AuthorizationRules.CanEditObject(objectType);
                    break;
                default:
                    allowed = AuthorizationRules.CanEditObject(objectType);
                    break;
            }
            if (!allowed)
            {
                throw new SecurityException(string.Format("El usuario no está autorizado para {0} objetos {1}", operation, objectType.Name));
            }
        }
    }
}

namespace Csla.Server
{
    /// <summary>
    /// Names the factory that handles the data portal operations of the marked type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class ObjectFactoryAttribute : Attribute
    {
        public ObjectFactoryAttribute(string factoryType)
        {
            FactoryTypeName = factoryType;
        }

        public string FactoryTypeName { get; private set; }
    }

    /// <summary>
    /// Turns the string of an [ObjectFactory] attribute into the factory object.
    /// </summary>
    public interface IObjectFactoryLoader
    {
        Type GetFactoryType(string factoryName);

        object GetFactory(string factoryName);
    }

    /// <summary>
    /// Base of the object factories: access to the state of the business objects they build.
    /// </summary>
    public abstract class ObjectFactory
    {
        protected void MarkNew(object obj)
        {
            ((Core.BusinessBase)obj).MarkNew();
        }

        protected void MarkOld(object obj)
        {
            ((Core.BusinessBase)obj).MarkOld();
        }

        protected void MarkAsChild(object obj)
        {
            ((IChild)obj).MarkAsChild();
        }

        protected void CheckRules(object obj)
        {
            ((Core.BusinessBase)obj).CheckRules();
        }

        /// <summary>
        /// While the returned object is not disposed, SetProperty on the object neither checks
        /// rules nor marks it dirty.
        /// </summary>
        protected IDisposable BypassPropertyChecks(Core.BusinessBase businessObject)
        {
            return businessObject.BypassPropertyChecks();
        }

        protected MobileList<C> GetDeletedList<C>(object list)
        {
            return ((IDeletedListOwner<C>)list).DeletedList;
        }

        protected void SetIsReadOnly(object list, bool value)
        {
            ((IReadOnlySwitch)list).SetReadOnly(value);
        }
    }
}

namespace Csla.Reflection
{
    /// <summary>
    /// Calls methods by name, choosing the overload that best fits the runtime types of the
    /// arguments (optional parameters take their defaults).
    /// </summary>
    public static class MethodCaller
    {
        /// <summary>
        /// Calls the method when the object has a fitting overload; otherwise returns null.
        /// </summary>
        public static object CallMethodIfImplemented(object obj, string method, params object[] parameters)
        {
            object[] callArgs;
            MethodInfo info = FindMethod(obj.GetType(), method, parameters ?? new object[] { null }, out callArgs);
            return info == null ? null : Invoke(info, obj, callArgs);
        }

        public static object CallPropertyGetter(object obj, string property)
        {
            PropertyInfo info = obj.GetType().GetProperty(property, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null)
            {
                throw new MissingMemberException(obj.GetType().FullName, property);
            }
            return info.GetValue(obj, null);
        }

        internal static object CallRequired(object obj, string method, object[] parameters)
        {
            object[] callArgs;
            MethodInfo info = FindMethod(obj.GetType(), method, parameters, out callArgs);
            if (info == null)
            {
                throw Missing(obj.GetType(), method, parameters);
            }
            return Invoke(info, obj, callArgs);
        }

        internal static MissingMethodException Missing(Type type, string method, object[] args)
        {
            return new MissingMethodException(string.Format("{0} no tiene un método {1}({2})", type.FullName, method,
                string.Join(", ", args.Select(a => a == null ? "null" : a.GetType().Name))));
        }

        /// <summary>
        /// Invokes the method and rethrows what it throws (not a TargetInvocationException).
        /// </summary>
        internal static object Invoke(MethodInfo method, object target, object[] args)
        {
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        /// <summary>
        /// The instance method of the type or its bases (public or not) that accepts the arguments
        /// and whose parameter types are the most specific; null when none accepts them.
        /// </summary>
        internal static MethodInfo FindMethod(Type type, string name, object[] args, out object[] callArgs)
        {
            MethodInfo best = null;
            ParameterInfo[] bestParameters = null;
            for (Type t = type; t != null; t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (method.Name != name || method.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    ParameterInfo[] parameters = method.GetParameters();
                    if (Accepts(parameters, args) && (best == null || IsBetter(parameters, bestParameters, args.Length)))
                    {
                        best = method;
                        bestParameters = parameters;
                    }
                }
            }
            callArgs = null;
            if (best != null)
            {
                callArgs = new object[bestParameters.Length];
                for (int i = 0; i < callArgs.Length; i++)
                {
                    callArgs[i] = i < args.Length ? args[i] : bestParameters[i].DefaultValue;
                }
            }
            return best;
        }

        private static bool Accepts(ParameterInfo[] parameters, object[] args)
        {
            if (parameters.Length < args.Length)
            {
                return false;
            }
            for (int i = 0; i < parameters.Length; i++)
            {
                Type type = parameters[i].ParameterType;
                if (i >= args.Length)
                {
                    if (!parameters[i].IsOptional)
                    {
                        return false;
                    }
                }
                else if (args[i] == null ? type.IsValueType && Nullable.GetUnderlyingType(type) == null : !type.IsInstanceOfType(args[i]))
                {
                    return false;
                }
            }
            return true;
        }

        private static bool IsBetter(ParameterInfo[] candidate, ParameterInfo[] best, int count)
        {
            bool different = false;
            for (int i = 0; i < count; i++)
            {
                Type c = candidate[i].ParameterType;
                Type b = best[i].ParameterType;
                if (!b.IsAssignableFrom(c))
                {
                    return false;
                }
                different |= b != c;
            }
            return different || candidate.Length < best.Length;
        }
    }
}
