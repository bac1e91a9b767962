using System;
using System.Web;
using System.Web.Caching;
using System.Web.UI;

namespace ILOG.Rules.Web.UI
{
    /// <summary>
    /// Caching of a data source's data in the web cache (HttpRuntime.Cache): nothing is kept
    /// while it is disabled; entries expire after Duration seconds (0: never), counted from when
    /// they were saved or, for a sliding policy, from their last use; entries also depend on the
    /// cache entry named by KeyDependency, when set.
    /// </summary>
    internal class DataSourceCache
    {
        public DataSourceCache()
        {
            ExpirationPolicy = DataSourceCacheExpiry.Absolute;
            KeyDependency = string.Empty;
        }

        public bool Enabled { get; set; }

        /// <summary>
        /// Seconds an entry lives; 0 keeps it until it is invalidated or memory runs short.
        /// </summary>
        public int Duration { get; set; }

        public DataSourceCacheExpiry ExpirationPolicy { get; set; }

        public string KeyDependency { get; set; }

        public object LoadDataFromCache(string key)
        {
            if (!Enabled)
            {
                return null;
            }
            return HttpRuntime.Cache.Get(key);
        }

        public void SaveDataToCache(string key, object data)
        {
            SaveDataToCache(key, data, null);
        }

        public void SaveDataToCache(string key, object data, CacheDependency dependency)
        {
            if (!Enabled || data == null)
            {
                return;
            }
            if (!string.IsNullOrEmpty(KeyDependency))
            {
                if (HttpRuntime.Cache.Get(KeyDependency) == null)
                {
                    HttpRuntime.Cache.Insert(KeyDependency, new object());
                }
                CacheDependency keyDependency = new CacheDependency(new string[0], new[] { KeyDependency });
                if (dependency == null)
                {
                    dependency = keyDependency;
                }
                else
                {
                    AggregateCacheDependency aggregate = new AggregateCacheDependency();
                    aggregate.Add(dependency, keyDependency);
                    dependency = aggregate;
                }
            }
            DateTime absolute = Cache.NoAbsoluteExpiration;
            TimeSpan sliding = Cache.NoSlidingExpiration;
            if (Duration > 0)
            {
                if (ExpirationPolicy == DataSourceCacheExpiry.Sliding)
                {
                    sliding = TimeSpan.FromSeconds(Duration);
                }
                else
                {
                    absolute = DateTime.UtcNow.AddSeconds(Duration);
                }
            }
            HttpRuntime.Cache.Insert(key, data, dependency, absolute, sliding);
        }

        public void Invalidate(string key)
        {
            if (Enabled)
            {
                HttpRuntime.Cache.Remove(key);
            }
        }
    }
}
