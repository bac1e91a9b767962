/*
 * Caches objects in memcached through an Enyim client and records each key's group in an
 * IRepositoryGroupCache, so that a whole group can later be dropped. Add and Remove update both
 * the cache and the group store. Flush with a group reads that group's keys, deletes them from
 * memcached, then deletes the group records, while Flush without a group clears every server.
 */
using System;
using System.Collections.Generic;
using Enyim.Caching;
using Enyim.Caching.Memcached;

namespace Nortebex.Syllabus.Infrastructure.Caching.Memcached
{
    public class EnyimMemcachedCacheManager : ICacheManager, IDisposable
    {
        private readonly MemcachedClient _client;
        private readonly IRepositoryGroupCache repositoryGroup;

        public EnyimMemcachedCacheManager(IRepositoryGroupCache repositoryGroup)
        {
            _client = new MemcachedClient();
            this.repositoryGroup = repositoryGroup;

        }

        public void Add(string key, object data, string group = null,int expirationTime = 0)
        {
            // expirationTime counts seconds from now, e.g. 120 expires two minutes after the call;
            // 0 means Store is called without an expiry.
            if (expirationTime != 0)
                _client.Store(StoreMode.Set, key, data, DateTime.Now.AddSeconds(expirationTime));
            else
                _client.Store(StoreMode.Set, key, data);

            // The key is recorded under its group even when group is null.
            repositoryGroup.Add(key, group);
        }

        public void Remove(String key, String group = null)
        {
            _client.Remove(key);
            repositoryGroup.Remove(key, group);
        }

        public void RemoveAll(IEnumerable<string> keys)
        {
            foreach (var key in keys)
            {
                _client.Remove(key);
            }
        }

        public Boolean Contains(String key, String group = null)
        {
            // An entry counts as present when Get returns a non-null value.
            var resultado = _client.Get(key);
            if (resultado == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public void Flush(String group = null)
        {
            if (group != null)
            {
                // The key list is read before RemoveGroup runs, because afterwards the group's
                // records are gone and its keys could no longer be found.
                var lista = repositoryGroup.GetListKey(group);
                foreach (var key in lista)
                {
                    _client.Remove(key);
                }
                repositoryGroup.RemoveGroup(group);
                
            }
            else
            {
                  _client.FlushAll();
            }
        }

        public Object GetData(String key, String group = null)
        {
            var resultado = _client.Get(key);
            
            return resultado;
        }

        public Int64 GetTotalOfItems(String group = null)
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }
}
