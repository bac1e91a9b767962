/*
 * Caches objects in the process-wide MemoryCache.Default and records each key's group in the
 * injected repository. Removals are broadcast through the injected notifier so other processes
 * evict the same keys. Remove, RemoveAll and Flush evict locally and then notify.
 * RemoveAllNotification only evicts; the consumer calls it for received notices, so an incoming
 * notice is not published again. Lookups use the key alone and ignore the group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;

using CommonServiceLocator;

namespace Nortebex.Syllabus.Infrastructure.Caching.LocalNotifier
{
    public class SyLocalNotifierCacheManager : ICacheManager
    {
        private readonly ObjectCache cache = MemoryCache.Default;

        private readonly IRepositoryGroupCache repositoryGroup;
        private readonly INotifierCache notifier;

        public SyLocalNotifierCacheManager(IRepositoryGroupCache repositoryGroup, INotifierCache notifier)
        {
            this.repositoryGroup = repositoryGroup;
            this.notifier = notifier;
        }

        public void Add(string key, object data, string group = null, int expirationTime = 0)
        {
            // Items expire one day after they are added unless expirationTime says otherwise.
            var policy = new CacheItemPolicy
            {
                AbsoluteExpiration = DateTimeOffset.Now.AddDays(1),
            };

            // A value of 0 keeps the one-day default; any other value counts seconds from now, so
            // 30 expires the item 30 seconds after Add.
            if (expirationTime != 0)
            {
                policy.AbsoluteExpiration = DateTimeOffset.Now.AddSeconds(expirationTime);
            }

            cache.Set(key, data, policy);

            // The group is recorded even when it is null, and only after the local set.
            repositoryGroup.Add(key, group);
        }

        public void Remove(string key, string group = null)
        {
            // Order: local eviction, then the group record, then a one-key notice to other
            // processes.
            cache.Remove(key);

            repositoryGroup.Remove(key, group);

            List<string> keys = new List<string>();
            keys.Add(key);
            this.notifier.NotifyRemove(keys);
        }

        public void RemoveAll(IEnumerable<string> keys)
        {
            foreach (var key in keys)
            {
                // Overwrites the entry with a placeholder whose expiry has already passed, then
                // removes it. The key is absent afterward whether or not it was cached.
                cache.Set(key, new object(), DateTimeOffset.MinValue);
                cache.Remove(key);
            }

            this.notifier.NotifyRemove(keys.ToList());
        }

        public void RemoveAllNotification(IEnumerable<string> keys)
        {
            foreach (var key in keys)
            {
                // Same eviction as RemoveAll, but without any notice.
                cache.Set(key, new object(), DateTimeOffset.MinValue);
                cache.Remove(key);
            }
        }

        public bool Contains(string key, string group = null)
        {
            return cache.Contains(key);
        }

        public void Flush(string group = null)
        {
            // Keys are read before RemoveGroup deletes the group's records, because after that
            // call they could no longer be found.
            var keys = repositoryGroup.GetListKey(group);

            foreach (var key in keys)
            {
                cache.Set(key, new object(), DateTimeOffset.MinValue);
                cache.Remove(key);
            }

            // A group with no keys still sends a notice, with an empty key list.
            this.notifier.NotifyRemove(keys);
            
            repositoryGroup.RemoveGroup(group);
        }

        public object GetData(string key, string group = null)
        {
            // Returns null when the key is absent or has expired.
            var cacheItem = cache.GetCacheItem(key);

            if (cacheItem != null) return cacheItem.Value;

            return null;
        }

        public long GetTotalOfItems(string group = null)
        {
            // With no group, returns the count of the whole default cache, including entries added
            // by other code using it.
            if (string.IsNullOrEmpty(group))
            {
                return cache.GetCount();
            }

            throw new NotImplementedException();
        }
    }
}
