/*
 * Keeps a record in MongoDB of which cache key belongs to which group, in a collection named after
 * GroupCacheItem. The constructor connects once and keeps that collection for every later call.
 * Add writes documents that GetListKey and RemoveGroup find by their Group field, and that Remove
 * finds by Key.
 */
using System.Collections.Generic;
using System.Linq;

using MongoDB.Driver;
using MongoDB.Driver.Builders;

namespace Nortebex.Syllabus.Infrastructure.Caching.LocalNotifier
{
    public class MongoDbRepositoryGroupCache : IRepositoryGroupCache
    {
        private MongoCollection<GroupCacheItem> collection;

        private MongoServer MongoServer { get; set; }

        private MongoDatabase MongoDatabse { get; set; }

        public MongoDbRepositoryGroupCache(string connectionString, string dataBase)
        {
            MongoServer = MongoServer.Create(connectionString);
            MongoServer.Connect();
            MongoDatabse = MongoServer.GetDatabase(dataBase);

            collection = MongoDatabse.GetCollection<GroupCacheItem>(typeof(GroupCacheItem).Name);
        }

        public void Add(string key, string group)
        {
            // The document id is the MD5 of the key, so Save replaces an earlier document for the
            // same key. Each key therefore keeps only the group of its latest Add.
            var hash = MongoDbCacheHelper.MD5(key);

            collection.Save(new GroupCacheItem()
                                {
                                    Id = hash,
                                    Group = group,
                                    Key = key
                                }
                           );
        }

        public List<string> GetListKey(string group)
        {
            var query = new QueryDocument { { "Group", group } };

            var cursor = collection.Find(query);

            // Returns an empty list when no document has the group.
            return cursor.Select(groupCacheItem => groupCacheItem.Key).ToList();
        }

        public void RemoveGroup(string group)
        {
            var query = new QueryDocument { { "Group", group } };
            collection.Remove(query);
        }

        public void Remove(string key, string group)
        {
            // The field is Key, as the items are saved (and as "Group" is queried above).
            var query = new QueryDocument { { "Key", key } };
            collection.FindAndRemove(query, SortBy.Ascending("_id"));
        }
    }
}
