/*
 * Forwards each cache call to the static distributed shared cache. The group argument is never
 * used, so all keys share one namespace and flushing any group clears everything.
 */
using System;
using System.Collections.Generic;
using SharedCache.WinServiceCommon.Provider.Cache;

namespace Nortebex.Syllabus.Infrastructure.Caching.SharedCache
{
    public class SharedCacheCacheManager : ICacheManager
    {
        #region ICacheManager Members

        public void Add(string key, object data, string group, int expirationTime)
        {
            // Zero stores the item with no expiry; any other value is seconds from the local
            // clock, so 60 expires one minute after Add.
            if (expirationTime != 0)
                IndexusDistributionCache.SharedCache.Add(key, data, DateTime.Now.AddSeconds(expirationTime));
            else
                IndexusDistributionCache.SharedCache.Add(key, data);
        }

        public void Remove(string key, string group)
        {
            IndexusDistributionCache.SharedCache.Remove(key);
        }

        public bool Contains(string key, string group)
        {
            var data = IndexusDistributionCache.SharedCache.Get(key);
            // Presence is judged by fetching the whole value, so any null result counts as absent.
            if (data == null)
                return false;

            return true;
        }

        public void Flush(string group)
        {
            IndexusDistributionCache.SharedCache.Clear();
        }

        public object GetData(string key, string group)
        {
            return IndexusDistributionCache.SharedCache.Get(key);
        }

        public void Dispose()
        {
        }

        #endregion
    }
}
