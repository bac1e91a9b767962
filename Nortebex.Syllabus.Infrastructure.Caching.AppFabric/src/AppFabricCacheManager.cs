/*
 * Implements the application's cache contract on one named AppFabric cache, reached through a
 * single server endpoint. The constructor builds the factory and fetches the cache once, and every
 * operation shares that DataCache. An optional group maps to an AppFabric region. Add creates the
 * region before writing, Remove, Contains and GetData look inside it, and Flush drops it whole.
 * Flushing all items, counting items and bulk removal throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.ApplicationServer.Caching;

namespace Nortebex.Syllabus.Infrastructure.Caching.AppFabric
{
    public class AppFabricCacheManager : ICacheManager, IDisposable
    {
        private readonly DataCacheFactory _factory;

        private readonly DataCache _cache;

        public AppFabricCacheManager(string hostName, int cachePort, string cacheName)
        {
            var cacheHosts = new List<DataCacheServerEndpoint>();

            cacheHosts.Add(new DataCacheServerEndpoint(hostName, cachePort));

            var conf = new DataCacheFactoryConfiguration();

            conf.Servers = cacheHosts;

            conf.LocalCacheProperties = new DataCacheLocalCacheProperties();

            // Silences the AppFabric client's trace logging before the factory is created.
            DataCacheClientLogManager.ChangeLogLevel(TraceLevel.Off);

            _factory = new DataCacheFactory(conf);

            _cache = _factory.GetCache(cacheName);
        }

        public void Add(string key, object data, string group = null, int expirationTime = 0)
        {
            if (group == null)
            {
                // Zero means no explicit timeout, so the cache's default expiration applies.
                // Otherwise the value is in seconds, so 90 gives a 1.5-minute lifetime.
                if (expirationTime == 0)
                    _cache.Put(key, data);
                else
                    _cache.Put(key, data, TimeSpan.FromSeconds(expirationTime));
                return;
            }

            // A Put aimed at a region needs that region to exist. Creating it on every grouped Add
            // means callers never have to create groups first.
            AppFabricApi.CreateGroup(_cache, group);

            if (expirationTime == 0)
            {
                _cache.Put(key, data, group);
            }
            else
            {
                _cache.Put(key, data, TimeSpan.FromSeconds(expirationTime), group);
            }
        }

        public void Remove(string key, string group = null)
        {
            if (group == null)
            {
                _cache.Remove(key);
                return;
            }

            _cache.Remove(key, group);
        }

        public bool Contains(string key, string group = null)
        {
            var item = group == null ? _cache.Get(key) : _cache.Get(key, group);

            // Presence is judged by fetching the whole item, so this costs a full read.
            return item != null;
        }

        public void Flush(string group = null)
        {
            if (group == null)
            {
                throw new NotSupportedException("FALTA IMPLEMENTAR EL FLUSH DE TODOS LOS ITEMS DEL CACHE CON APPFABRIC");
            }

            // Removing the region discards every item in it. A later grouped Add creates the
            // region again.
            _cache.RemoveRegion(group);
        }

        public object GetData(string key, string group = null)
        {
            return group == null ? _cache.Get(key) : _cache.Get(key, group);
        }

        public long GetTotalOfItems(string group = null)
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
            // Only the factory is disposed. The DataCache obtained from it has no disposal of its
            // own here.
            if (_factory != null) {
                _factory.Dispose();
            }
        }

        public void RemoveAll(IEnumerable<string> keys)
        {
            throw new NotSupportedException();
        }
    }
}
