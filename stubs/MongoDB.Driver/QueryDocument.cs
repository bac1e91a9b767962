// Stand-in for the legacy (1.x) API of MongoDB's C# driver: a query by exact element values,
// written as QueryDocument(name, value) or as a collection initializer { { name, value }, ... }.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MongoDB.Driver
{
    public class QueryDocument : IEnumerable<KeyValuePair<string, object>>
    {
        private readonly List<KeyValuePair<string, object>> elementos = new List<KeyValuePair<string, object>>();

        public QueryDocument()
        {
        }

        public QueryDocument(string name, object value)
        {
            Add(name, value);
        }

        public void Add(string name, object value)
        {
            elementos.Add(new KeyValuePair<string, object>(name, value));
        }

        /// <summary>
        /// True when every element of the query has its value in the document; a null value also
        /// matches a document without that element.
        /// </summary>
        internal bool Cumple(Dictionary<string, object> documento)
        {
            return elementos.All(e =>
            {
                object valor;
                return documento.TryGetValue(e.Key, out valor) ? Equals(valor, e.Value) : e.Value == null;
            });
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            return elementos.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
