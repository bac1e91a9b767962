// Stand-in for the legacy (1.x) API of MongoDB's C# driver: a server is the in-memory store named
// by its connection string, shared by every MongoServer of the process created with that string.
using System.Collections.Generic;

namespace MongoDB.Driver
{
    public class MongoServer
    {
        private static readonly Dictionary<string, Dictionary<string, List<Dictionary<string, object>>>> servidores =
            new Dictionary<string, Dictionary<string, List<Dictionary<string, object>>>>();

        private readonly string connectionString;
        private Dictionary<string, List<Dictionary<string, object>>> colecciones;

        private MongoServer(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public static MongoServer Create(string connectionString)
        {
            return new MongoServer(connectionString);
        }

        /// <summary>
        /// Opens the store of the connection string, created empty on first use.
        /// </summary>
        public void Connect()
        {
            lock (servidores)
            {
                if (!servidores.TryGetValue(connectionString, out colecciones))
                {
                    colecciones = new Dictionary<string, List<Dictionary<string, object>>>();
                    servidores.Add(connectionString, colecciones);
                }
            }
        }

        public void Disconnect()
        {
            colecciones = null;
        }

        public MongoDatabase GetDatabase(string databaseName)
        {
            return new MongoDatabase(this, databaseName);
        }

        /// <summary>
        /// The documents of a collection ("database.collection"); connects first, as the driver
        /// does on the first operation.
        /// </summary>
        internal List<Dictionary<string, object>> Documentos(string nombre)
        {
            if (colecciones == null)
            {
                Connect();
            }

            lock (colecciones)
            {
                List<Dictionary<string, object>> documentos;
                if (!colecciones.TryGetValue(nombre, out documentos))
                {
                    documentos = new List<Dictionary<string, object>>();
                    colecciones.Add(nombre, documentos);
                }
                return documentos;
            }
        }
    }
}
