// Stand-in for the legacy (1.x) API of MongoDB's C# driver: a collection of documents kept in
// memory. A document holds the public properties of the saved object by name, the Id property as
// "_id"; queries match element names and values exactly, a null value also matching a missing
// element.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MongoDB.Driver.Builders;

namespace MongoDB.Driver
{
    public class MongoCollection<T>
    {
        private readonly List<Dictionary<string, object>> documentos;

        internal MongoCollection(List<Dictionary<string, object>> documentos)
        {
            this.documentos = documentos;
        }

        /// <summary>
        /// Inserts the document, or replaces the one with the same "_id".
        /// </summary>
        public void Save(T document)
        {
            var nuevo = ADocumento(document);
            object id;
            nuevo.TryGetValue("_id", out id);

            lock (documentos)
            {
                var indice = id == null ? -1 : documentos.FindIndex(d => Equals(d["_id"], id));
                if (indice >= 0)
                {
                    documentos[indice] = nuevo;
                }
                else
                {
                    documentos.Add(nuevo);
                }
            }
        }

        public T FindOne(QueryDocument query)
        {
            lock (documentos)
            {
                var documento = documentos.FirstOrDefault(query.Cumple);
                return documento == null ? default(T) : DeDocumento(documento);
            }
        }

        public IEnumerable<T> Find(QueryDocument query)
        {
            lock (documentos)
            {
                return documentos.Where(query.Cumple).Select(DeDocumento).ToList();
            }
        }

        public void Remove(QueryDocument query)
        {
            lock (documentos)
            {
                documentos.RemoveAll(query.Cumple);
            }
        }

        /// <summary>
        /// The write is done in memory before the call returns, so every mode gives the same result.
        /// </summary>
        public void Remove(QueryDocument query, SafeMode safeMode)
        {
            Remove(query);
        }

        /// <summary>
        /// Removes the first matching document in the sort order and returns it (default when none
        /// matches).
        /// </summary>
        public T FindAndRemove(QueryDocument query, SortBy sortBy)
        {
            lock (documentos)
            {
                var documento = documentos.Where(query.Cumple).OrderBy(d => d, Comparer<Dictionary<string, object>>.Create(sortBy.Comparar)).FirstOrDefault();
                if (documento == null)
                {
                    return default(T);
                }
                documentos.Remove(documento);
                return DeDocumento(documento);
            }
        }

        private static IEnumerable<PropertyInfo> Propiedades()
        {
            return typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0);
        }

        private static string Elemento(PropertyInfo propiedad)
        {
            return propiedad.Name == "Id" ? "_id" : propiedad.Name;
        }

        private static Dictionary<string, object> ADocumento(T objeto)
        {
            return Propiedades().ToDictionary(Elemento, p => p.GetValue(objeto, null));
        }

        private static T DeDocumento(Dictionary<string, object> documento)
        {
            var objeto = (T)Activator.CreateInstance(typeof(T), true);
            foreach (var propiedad in Propiedades())
            {
                object valor;
                if (documento.TryGetValue(Elemento(propiedad), out valor))
                {
                    propiedad.SetValue(objeto, valor, null);
                }
            }
            return objeto;
        }
    }
}
