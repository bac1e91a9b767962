/*
 * Finds optional and required hook methods on a DAO or entity by reflection and calls them, so a
 * generic DAO can let each concrete DAO fill command parameters, load fields or run post-insert
 * work. Each Invoke helper builds a parameter-type list from the runtime argument types, looks up
 * a method by name and those types, binds it to the instance as an Action delegate and calls it
 * through DynamicInvoke. Criteria, common-save, LoadFields and CreateInstance hooks throw
 * NotSupportedException when absent; insert, update, delete, post-insert and InitializeValues
 * hooks are skipped silently. GetOperacion maps CSLA state flags to an operation name.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Reflection;
using System.Data;
using System.Reflection;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Infraestructure.DalAdo
{
    public static class DaoHelpers
    {
        /// <summary>
        /// Obtiene la operación de un objeto
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string GetOperacion(Csla.Core.BusinessBase item)
        {
            // The checks run in this order, so a new object that is also marked deleted reports
            // Nuevo, and a deleted one reports Eliminar whether or not it is dirty.
            // Convert.ToString of the enum yields its member name, e.g. "Nuevo".
            if (item.IsNew)
            {
                return Convert.ToString(TipoOperaciones.Nuevo);
            }
            else
            {
                if (item.IsDeleted)
                {
                    return Convert.ToString(TipoOperaciones.Eliminar);
                }
                else
                {
                    if (item.IsSelfDirty && !item.IsNew)
                    {
                        return Convert.ToString(TipoOperaciones.Actualizar);
                    }
                    else
                    {
                        // Reached when the object is neither new nor deleted and its own fields
                        // are unchanged; IsSelfDirty ignores changes held only by child objects,
                        // so such a parent still reports Antiguo.
                        return Convert.ToString(TipoOperaciones.Antiguo);
                    }
                }
            }
        }

        /// <summary>
        /// Invoca al metodo AddCriteriaParameters buscando por la firma de los parametros
        /// </summary>
        /// <param name="dao"></param>
        /// <param name="criteria"></param>
        /// <param name="command"></param>
        public static void InvokeAddCriteriaParameters(object dao, object criteria, IDbCommand command)
        {
            // The delegate type is built from the runtime criteria type, e.g. Action<MyCriteria,
            // IDbCommand>, and the same two types drive the method search.
            var paramTypes = new[] { criteria.GetType(), typeof(IDbCommand) };
            var actionType = typeof(Action<,>);
            var method = actionType.MakeGenericType(paramTypes);
            // Instance methods of any visibility are searched, so the DAO may declare the hook
            // private, as the error message below expects.
            var daoMethod = dao.GetType().GetMethod("AddCriteriaParameters", BindingFlags.Public | BindingFlags.NonPublic
                 | BindingFlags.Instance, null, paramTypes, null);

            // When nothing matches the concrete criteria type and the criteria implements CSLA's
            // ICriteria, an overload taking ICriteria is tried instead; this second lookup uses
            // GetMethod's default flags, so only a public overload is found.
            if (daoMethod == null
                && criteria is ICriteria)
            {
                paramTypes = new[] { typeof(ICriteria), typeof(IDbCommand) };

                daoMethod = dao.GetType().GetMethod("AddCriteriaParameters", paramTypes);
            }

            if (daoMethod == null)
            {
                throw new NotSupportedException(string.Format("El objeto DAO {0} no implmenta el método AddCriteriaParameters.\n Debe existir un metodo de la siguiente manera:\n private void AddCriteriaParameters({1} criteria, IDbCommand comando)",
                    dao.GetType().Name, criteria.GetType().Name));
            }

            // The delegate type still names the concrete criteria type; an ICriteria overload
            // binds to it because a delegate parameter may be more specific than the method's
            // parameter. DynamicInvoke wraps any exception thrown by the hook in a
            // TargetInvocationException.
            var action = Delegate.CreateDelegate(method, dao, daoMethod);
            action.DynamicInvoke(criteria, command);
        }

        /// <summary>
        /// Invoca al metodo CommonSaveParameters buscando por la firma de los parametros
        /// </summary>
        /// <param name="dao"></param>
        /// <param name="entity"></param>
        /// <param name="command"></param>
        public static void InvokeCommonSaveParameters(object dao, object entity, IDbCommand command)
        {
            var paramTypes = new[] { entity.GetType(), typeof(IDbCommand) };
            var actionType = typeof(Action<,>);
            var method = actionType.MakeGenericType(paramTypes);
            var daoMethod = dao.GetType().GetMethod("CommonSaveParameters",
                    BindingFlags.Public | BindingFlags.NonPublic
                  | BindingFlags.Instance, null, paramTypes, null);

            // Unlike the insert, update and delete hooks, this one is required: a DAO used for
            // saving must declare it for the entity's runtime type.
            if (daoMethod == null)
            {
                throw new NotSupportedException("El objeto DAO debería tener un método CommonSaveParameters");
            }

            var action = Delegate.CreateDelegate(method, dao, daoMethod);
            action.DynamicInvoke(entity, command);
        }

        /// <summary>
        /// Invoca al metodo AddInsertParameters buscando por la firma de los parametros
        /// </summary>
        /// <param name="dao"></param>
        /// <param name="entity"></param>
        /// <param name="command"></param>
        public static void InvokeAddInsertParameters(object dao, object entity, IDbCommand command)
        {
            var paramTypes = new[] { entity.GetType(), typeof(IDbCommand) };
            var actionType = typeof(Action<,>);
            var method = actionType.MakeGenericType(paramTypes);
            var daoMethod = dao.GetType().GetMethod("AddInsertParameters",
                    BindingFlags.Public | BindingFlags.NonPublic
                  | BindingFlags.Instance, null, paramTypes, null);

            // A DAO without an insert hook for this entity type leaves the command untouched.
            if (daoMethod == null)
            {
                return;
            }

            var action = Delegate.CreateDelegate(method, dao, daoMethod);
            action.DynamicInvoke(entity, command);
        }

        /// <summary>
        /// Invoca al metodo AddUpdateParameters buscando por la firma de los parametros
        /// </summary>
        /// <param name="dao"></param>
        /// <param name="entity"></param>
        /// <param name="command"></param>
        public static void InvokeAddUpdateParameters(object dao, object entity, IDbCommand command)
        {
            var paramTypes = new[] { entity.GetType(), typeof(IDbCommand) };
            var actionType = typeof(Action<,>);
            var method = actionType.MakeGenericType(paramTypes);
            var daoMethod = dao.GetType().GetMethod("AddUpdateParameters",
                    BindingFlags.Public | BindingFlags.NonPublic
                  | BindingFlags.Instance, null, paramTypes, null);

            // A DAO without an update hook for this entity type leaves the command untouched.
            if (daoMethod == null)
            {
                return;
            }

            var action = Delegate.CreateDelegate(method, dao, daoMethod);
            action.DynamicInvoke(entity, command);
        }

        /// <summary>
        /// Invoca al metodo AddDeleteParameters buscando por la firma de los parametros
        /// </summary>
        /// <param name="dao"></param>
        /// <param name="entity"></param>
        /// <param name="command"></param>
        public static void InvokeAddDeleteParameters(object dao, object entity, IDbCommand command)
        {
            var paramTypes = new[] { entity.GetType(), typeof(IDbCommand) };
            var actionType = typeof(Action<,>);
            var method = actionType.MakeGenericType(paramTypes);
            var daoMethod = dao.GetType().GetMethod("AddDeleteParameters",
                    BindingFlags.Public | BindingFlags.NonPublic
                  | BindingFlags.Instance, null, paramTypes, null);

            // A DAO without a delete hook for this entity type leaves the command untouched.
            if (daoMethod == null)
            {
                return;
            }

            var action = Delegate.CreateDelegate(method, dao, daoMethod);
            action.DynamicInvoke(entity, command);
        }

        /// <summary>
        /// Invoca al metodo LoadFields buscando por la firma de los parametros
        /// </summary>
        /// <param name="dao"></param>
        /// <param name="sdr"></param>
        /// <param name="obj"></param>
        public static void InvokeLoadFields<T>(object dao, SafeDataReader sdr, T obj)
        {
            // The second parameter type is the runtime type of obj rather than T, and only
            // non-public instance methods are searched, so a public LoadFields is not found and
            // the call throws.
            var paramTypes = new Type[] { typeof(SafeDataReader), obj.GetType() };
            var actionType = typeof(Action<,>);
            var method = actionType.MakeGenericType(paramTypes);
            var daoMethod = dao.GetType().GetMethod("LoadFields",
                  BindingFlags.Instance | BindingFlags.NonPublic, null,
                  paramTypes, null);

            if (daoMethod == null)
            {
                throw new NotSupportedException("El objeto DAO debería tener un método LoadFields");
            }

            var action = Delegate.CreateDelegate(method, dao, daoMethod);
            action.DynamicInvoke(sdr, obj);
        }

        /// <summary>
        /// Passes the reader and the requested type to a LoadFieldsForInterface method on the DAO
        /// through CSLA's MethodCaller and casts whatever it returns to T.
        /// </summary>
        [Obsolete("No se debe utilizar, utilizar InvokeCreateInstance y InvokeLoadFields en conjunto ")]
        public static T InvokeLoadFieldsInterface<T>(object dao, SafeDataReader sdr, Type tipo)
        {
            object[] parameters = new object[] { sdr, tipo };
            var result = MethodCaller.CallMethodIfImplemented(dao, "LoadFieldsForInterface", parameters);

            return (T)result;
        }

        public static T InvokeCreateInstance<T>(object dao, SafeDataReader sdr, Type type)
        {
            object[] parameters = new object[] { sdr, type };
            var result = MethodCaller.CallMethodIfImplemented(dao, "CreateInstance", parameters);

            // A null result throws whether the DAO lacks CreateInstance or the hook itself
            // returned null, so a hook must always return an instance.
            if (result == null)
            {
                throw new NotSupportedException("El objeto DAO debería tener un método CreateInstance");
            }

            return (T)result;
        }

        public static void InvokeLoadFields<T>(object dao, IDbCommand command, T criteria)
        {
            // Unlike the reader overload, the search uses the compile-time T rather than the
            // argument's runtime type, with IDbCommand first; only non-public instance methods
            // match.
            var paramTypes = new Type[] { typeof(IDbCommand), typeof(T) };
            var actionType = typeof(Action<,>);
            var method = actionType.MakeGenericType(paramTypes);
            var daoMethod = dao.GetType().GetMethod("LoadFields", BindingFlags.Instance | BindingFlags.NonPublic,
                    null, paramTypes, null);

            if (daoMethod == null)
            {
                throw new NotSupportedException("El objeto DAO debería tener un método LoadFields");
            }

            var action = Delegate.CreateDelegate(method, dao, daoMethod);
            action.DynamicInvoke(command, criteria);
        }

        /// <summary>
        /// Invoca a InitializeValues() del tipo del objeto en caso de existir 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        public static void InvokeInitializeValues<T>(object obj)
        {
            // The method is looked up on T, not on obj's runtime type, and must be a non-public
            // instance method with no parameters; obj must be an instance of T or the delegate
            // binding throws.
            var funcMethod = typeof(T).GetMethod("InitializeValues", BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[0], null);

            if (funcMethod != null)
            {
                var func = Delegate.CreateDelegate(typeof(Action), obj, funcMethod);
                func.DynamicInvoke();
            }
        }

        /// <summary>
        /// Invoca a InitializeValues() del tipo del objeto en caso de existir 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        public static void InvokeInitializeValues<T>(object obj, object param)
        {
            // param must not be null, since its runtime type selects the overload; public and
            // non-public InitializeValues methods on T taking that type both qualify, and a
            // missing one is skipped.
            var paramType = param.GetType();

            var paramData = new[] { paramType };
            var funcMethod = typeof(T).GetMethod("InitializeValues", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, paramData, null);

            if (funcMethod != null)
            {
                var actionType = typeof(Action<>);
                var action = actionType.MakeGenericType(paramData);

                var func = Delegate.CreateDelegate(action, obj, funcMethod);
                func.DynamicInvoke(param);
            }
        }

        /// <summary>
        /// Invoca al metodo PostInsert buscando por la firma de los parametros
        /// </summary>
        /// <param name="dao"></param>
        /// <param name="entity"></param>
        /// <param name="command"></param>
        public static void InvokePostInsert(object dao, object entity, IDbCommand command)
        {
            // Optional hook run after an insert; public and non-public instance methods are both
            // accepted, and when none matches the entity type nothing happens.
            var paramTypes = new[] { entity.GetType(), typeof(IDbCommand) };
            var actionType = typeof(Action<,>);
            var method = actionType.MakeGenericType(paramTypes);
            var daoMethod = dao.GetType().GetMethod("PostInsert",
                 BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, paramTypes, null);

            if (daoMethod == null)
            {
                return;
            }

            var action = Delegate.CreateDelegate(method, dao, daoMethod);
            action.DynamicInvoke(entity, command);
        }
    }
}
