/*
 * Two ICreateObject strategies. The first uses Activator and allows non-public constructors. The
 * second invokes a delegate from FastObjectFactory and returns default(T) when the result isn't a
 * T.
 */
using System;

namespace Nortebex.Syllabus.Framework
{
    public class ActivatorCreateObjet:ICreateObject
    {
        public T CreateInstance<T>()
        {
            var to = typeof(T);
            var obj=Activator.CreateInstance(to, true);
            return (T)obj;
        }
    }

    public class FastCreateObject : ICreateObject
    {
        public T CreateInstance<T>()
        {
            var fastLambda = FastObjectFactory.CreateObjectFactory<T>();
            var obj = fastLambda();
            return obj is T ? (T)obj : default(T);
        }
    }
}
