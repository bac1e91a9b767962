using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Nortebex.Syllabus.Framework
{
    /// <summary>
    /// Crea delegados compilados que construyen objetos con su constructor sin parámetros (público
    /// o no), más rápidos que Activator en llamadas repetidas.
    /// </summary>
    public static class FastObjectFactory
    {
        public static Func<object> CreateObjectFactory<T>()
        {
            return Cache<T>.Factory;
        }

        private static class Cache<T>
        {
            public static readonly Func<object> Factory = Compilar();

            private static Func<object> Compilar()
            {
                var constructor = typeof(T).GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (constructor == null)
                {
                    throw new MissingMethodException(typeof(T).FullName, ".ctor");
                }
                return Expression.Lambda<Func<object>>(Expression.Convert(Expression.New(constructor), typeof(object))).Compile();
            }
        }
    }
}
