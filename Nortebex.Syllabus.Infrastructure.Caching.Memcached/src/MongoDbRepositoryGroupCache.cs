/*
 * Keeps one MongoDB document per cache key, in a collection named after GroupCacheItem, recording
 * which group the key belongs to. Documents are looked up by group to list or delete a group's
 * keys, and by key to delete a single entry.
 */
using System.Collections.Generic;
using System.Linq;
using MongoDB.Driver;
using MongoDB.Driver.Builders;

namespace Nortebex.Syllabus.Infrastructure.Caching.Memcached
{
    public class MongoDbRepositoryGroupCache : IRepositoryGroupCache
    {
        private MongoCollection<GroupCacheItem> collection;
        

        private MongoServer MongoServer { get; set; }

        private MongoDatabase MongoDatabse { get; set; }

        public MongoDbRepositoryGroupCache(string connectionString,string dataBase)
        {
            MongoServer = MongoServer.Create(connectionString);
            // The connection is opened here, before any cache call uses the collection.
            MongoServer.Connect();
            MongoDatabse = MongoServer.GetDatabase(dataBase);
            collection = MongoDatabse.GetCollection<GroupCacheItem>(typeof (GroupCacheItem).Name);
        }

        public void Add(string key, string group)
        {
            // The id is the MD5 of the key, so Save replaces any earlier record for the same key
            // and a key belongs to one group at a time.
            var hashKey = MongoDbCacheHelper.MD5(key);
            collection.Save(new GroupCacheItem {Id = hashKey, Group = group, Key = key});

        }

        public List<string> GetListKey(string group)
        {
            var querie = new QueryDocument{{"Group",group}};
            var resultList = collection.Find(querie);
            return resultList.Select(groupCacheItem => groupCacheItem.Key).ToList();
        }

        public void RemoveGroup(string group)
        {
            var querie = new QueryDocument { { "Group", group } };
            collection.Remove(querie);
        }

        public void Remove(string key, string group)
        {
            var querie = new QueryDocument { { "Key", key } };
            // Matching on Key removes at most one document, the first by ascending _id.
            collection.FindAndRemove(querie, SortBy.Ascending("_id"));
        }
    }
}
