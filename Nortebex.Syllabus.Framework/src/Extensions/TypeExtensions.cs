using System;
using System.Linq;

namespace Nortebex.Syllabus.Framework.Extensions
{
    public static class TypeExtensions
    {
        /// <summary>
        /// Indica si el tipo implementa la interface T (o deriva de ella).
        /// </summary>
        public static bool Implements<T>(this Type type)
        {
            return typeof(T).IsAssignableFrom(type);
        }

        /// <summary>
        /// Indica si el tipo implementa la interface indicada; una interface genérica abierta
        /// (IEditableRootList&lt;,&gt;) se compara con las interfaces cerradas del tipo.
        /// </summary>
        public static bool Implements(this Type type, Type interfaceType)
        {
            if (!interfaceType.IsGenericTypeDefinition)
            {
                return interfaceType.IsAssignableFrom(type);
            }
            return type.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == interfaceType);
        }
    }
}
