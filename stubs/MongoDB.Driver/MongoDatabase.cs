// Stand-in for the legacy (1.x) API of MongoDB's C# driver: a database names a set of collections
// of its server's store.
namespace MongoDB.Driver
{
    public class MongoDatabase
    {
        private readonly MongoServer server;
        private readonly string name;

        internal MongoDatabase(MongoServer server, string name)
        {
            this.server = server;
            this.name = name;
        }

        public MongoCollection<T> GetCollection<T>(string collectionName)
        {
            return new MongoCollection<T>(server.Documentos(name + "." + collectionName));
        }
    }
}
