/*
 * Caches serialized objects as documents in a MongoDB collection named after the document class,
 * with the lowercase hex MD5 of each cache key as the document id. The constructor connects and
 * resolves the collection, which every method then shares, and Dispose disconnects. Add upserts a
 * document carrying the raw key, its group and an absolute expiration. GetData looks the document
 * up by hashed id, deletes it and returns null once expired, and otherwise deserializes it with
 * the serializer from the service locator. Flush deletes by group, while Remove and Contains match
 * only the hashed key.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using MongoDB.Driver;
using Nortebex.Syllabus.Framework;

namespace Nortebex.Syllabus.Infrastructure.Caching.MongoDB
{
    /// <summary>
    /// Stored document shape; Id holds the hashed key and maps to the MongoDB _id field, which the
    /// _id queries below depend on.
    /// </summary>
    [Serializable]
    internal class CacheItem
    {

        public string Id
        {
            get;
            set;
        }

        public string Key
        {
            get;
            set;
        }

        public string Group
        {
            get;
            set;
        }

        public Byte[] Item
        {
            get;
            set;
        }

        public DateTime Expiration
        {
            get;
            set;
        }

    }

    public class MongoDbCacheCacheManager : ICacheManager, IDisposable
    {

        MongoCollection<CacheItem> collection;

        MongoServer MongoServer { get; set; }

        MongoDatabase MongoDatabse { get; set; }

        public MongoDbCacheCacheManager(string connectionString,string dataBase)
        {
            this.MongoServer = MongoServer.Create(connectionString);
            this.MongoServer.Connect();
            this.MongoDatabse = MongoServer.GetDatabase(dataBase);
            this.collection = MongoDatabse.GetCollection<CacheItem>(typeof(CacheItem).Name);                         
        }

        /// <summary>
        /// expirationTime is in seconds, and 0 means the item never expires (DateTime.MaxValue);
        /// for example, 60 stores now plus 60 seconds. Save replaces any document with the same Id,
        /// so adding an existing key overwrites it.
        /// </summary>
        public void Add(string key, object data, string group, int expirationTime)
        {
            var inputKey = MongoDbCacheHelper.MD5(key);
            
            var expriration = DateTime.MaxValue;
            if (expirationTime != 0)
            {
                expriration = DateTime.Now.AddSeconds(expirationTime);
            }

            var serializer = CommonServiceLocator.ServiceLocator.Current.GetInstance<Framework.ISerializer>();

            this.collection.Save(new CacheItem() { Id = inputKey,Key=key,Group=group, Item = serializer.Serialize(data), Expiration = expriration });
        }

        public void Remove(string key, string group)
        {                               
            var query = new QueryDocument("_id", MongoDbCacheHelper.MD5(key));
            this.collection.Remove(query);
        }

        /// <summary>
        /// Checks only that a document exists, not its expiration, so an expired item still counts
        /// until GetData removes it.
        /// </summary>
        public bool Contains(string key, string group)
        {
            var inputKey = MongoDbCacheHelper.MD5(key);

            var query = new QueryDocument("_id", inputKey);

            var result = this.collection.FindOne(query);

            if (result != null)
            {
                return true;
            }

            return false;
        }

        public void Flush(string group)
        {
            var query= new QueryDocument("Group",group);
            // SafeMode.True waits for the server's acknowledgement, so a failed delete raises an
            // exception here.
            this.collection.Remove(query,SafeMode.True);
        }

        public object GetData(string key, string group)
        {
            var inputKey = MongoDbCacheHelper.MD5(key);

            var query = new QueryDocument("_id", inputKey);

            var item = this.collection.FindOne(query);

            if (item != null)
            {
                // Expired documents are deleted lazily on read; the locally stored time is
                // converted to UTC so it matches DateTime.UtcNow.
                if (item.Expiration.ToUniversalTime() <= DateTime.UtcNow)
                {
                    this.collection.Remove(query);
                    return null;
                }

                var serializer = CommonServiceLocator.ServiceLocator.Current.GetInstance<Framework.ISerializer>();

                return serializer.Deserialize(item.Item);
            }

            return null;
        }

        public long GetTotalOfItems(string group)
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
            this.MongoServer.Disconnect();
        }

        public void RemoveAll(IEnumerable<string> keys)
        {
            throw new NotSupportedException();
        }
    }

    internal static class MongoDbCacheHelper
    {

        /// <summary>
        /// Produces 32 lowercase hex characters from the 16-byte hash of the UTF-8 key, so equal
        /// keys always map to the same document id.
        /// </summary>
        public static String MD5(String value)
        {
            var md5 = new MD5CryptoServiceProvider();

            Byte[] originalBytes = Encoding.UTF8.GetBytes(value);

            var encodedBytes = new StringBuilder();

            originalBytes = md5.ComputeHash(originalBytes);

            foreach (Byte b in originalBytes)
            {
                encodedBytes.Append(b.ToString("x2").ToLower());
            }

            return encodedBytes.ToString();
        }

    }
}
