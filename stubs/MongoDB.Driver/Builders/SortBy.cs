// Stand-in for the legacy (1.x) API of MongoDB's C# driver: a sort order over document elements.
using System.Collections.Generic;

namespace MongoDB.Driver.Builders
{
    public class SortBy
    {
        private readonly string[] elementos;

        private SortBy(string[] elementos)
        {
            this.elementos = elementos;
        }

        public static SortBy Ascending(params string[] keys)
        {
            return new SortBy(keys);
        }

        /// <summary>
        /// Compares two documents element by element; a missing element sorts first.
        /// </summary>
        internal int Comparar(Dictionary<string, object> x, Dictionary<string, object> y)
        {
            foreach (var elemento in elementos)
            {
                object a, b;
                x.TryGetValue(elemento, out a);
                y.TryGetValue(elemento, out b);
                var resultado = Comparer<object>.Default.Compare(a, b);
                if (resultado != 0)
                {
                    return resultado;
                }
            }
            return 0;
        }
    }
}
