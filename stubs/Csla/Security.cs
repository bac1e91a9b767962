// Stand-in for CSLA .NET 3.8, Csla.Security: type-level authorization rules by role and the
// principal of an anonymous user.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Security.Principal;

namespace Csla.Security
{
    /// <summary>
    /// Roles allowed to create, get, edit and delete objects of each type. Before the first check
    /// of a type its static AddObjectAuthorizationRules method (declared by the type or a base) is
    /// run once. A type without roles for an action allows it to everybody.
    /// </summary>
    public static class AuthorizationRules
    {
        private static readonly Dictionary<string, List<string>> _roles = new Dictionary<string, List<string>>();
        private static readonly HashSet<Type> _initialized = new HashSet<Type>();

        public static void AllowCreate(Type objectType, params string[] roles)
        {
            Allow(objectType, "Create", roles);
        }

        public static void AllowGet(Type objectType, params string[] roles)
        {
            Allow(objectType, "Get", roles);
        }

        public static void AllowEdit(Type objectType, params string[] roles)
        {
            Allow(objectType, "Edit", roles);
        }

        public static void AllowDelete(Type objectType, params string[] roles)
        {
            Allow(objectType, "Delete", roles);
        }

        public static bool CanCreateObject(Type objectType)
        {
            return Can(objectType, "Create");
        }

        public static bool CanGetObject(Type objectType)
        {
            return Can(objectType, "Get");
        }

        public static bool CanEditObject(Type objectType)
        {
            return Can(objectType, "Edit");
        }

        public static bool CanDeleteObject(Type objectType)
        {
            return Can(objectType, "Delete");
        }

        private static void Allow(Type objectType, string action, string[] roles)
        {
            lock (_roles)
            {
                string key = objectType.FullName + "|" + action;
                List<string> list;
                if (!_roles.TryGetValue(key, out list))
                {
                    list = new List<string>();
                    _roles[key] = list;
                }
                foreach (string role in roles)
                {
                    if (!list.Contains(role))
                    {
                        list.Add(role);
                    }
                }
            }
        }

        private static bool Can(Type objectType, string action)
        {
            AddObjectRules(objectType);
            List<string> roles;
            lock (_roles)
            {
                if (!_roles.TryGetValue(objectType.FullName + "|" + action, out roles) || roles.Count == 0)
                {
                    return true;
                }
                roles = new List<string>(roles);
            }
            IPrincipal user = ApplicationContext.User;
            return user != null && roles.Exists(user.IsInRole);
        }

        private static void AddObjectRules(Type objectType)
        {
            lock (_roles)
            {
                if (_initialized.Contains(objectType))
                {
                    return;
                }
            }
            for (Type t = objectType; t != null; t = t.BaseType)
            {
                MethodInfo method = t.GetMethod("AddObjectAuthorizationRules",
                    BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    try
                    {
                        method.Invoke(null, null);
                    }
                    catch (TargetInvocationException ex)
                    {
                        ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                    }
                    break;
                }
            }
            lock (_roles)
            {
                _initialized.Add(objectType);
            }
        }
    }

    /// <summary>
    /// Principal of a user who has not logged in: no name, no roles.
    /// </summary>
    [Serializable]
    public class UnauthenticatedPrincipal : IPrincipal
    {
        /// <summary>
        /// The identity here is a plain GenericIdentity, not CSLA's UnauthenticatedIdentity, so
        /// code that casts User.Identity to a CSLA identity type fails with this stub.
        /// </summary>
        private readonly IIdentity _identity = new GenericIdentity(string.Empty);

        public IIdentity Identity
        {
            get { return _identity; }
        }

        public bool IsInRole(string role)
        {
            return false;
        }
    }
}
