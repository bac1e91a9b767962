/*
 * Stores, reads and deletes cache entries on the memcached servers listed in the
 * Syllabus.Cache.ServerList app setting, through a named BeIT client that the constructor sets up
 * once. Every other method forwards to that client, so the constructor must finish before any
 * call. Add takes its expiry in seconds and turns it into an absolute time.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using BeIT.MemCached;

namespace Nortebex.Syllabus.Infrastructure.Caching.Memcached
{
    public class BeITMemcachedCacheManager : ICacheManager, IDisposable
    {
        private MemcachedClient _client;

        public BeITMemcachedCacheManager()
        {
            var servidores = string.Empty;
            servidores = ConfigurationManager.AppSettings["Syllabus.Cache.ServerList"];
            // Servers are comma-separated; a missing setting leaves servidores null and Split then
            // throws NullReferenceException.
            string[] listaServidores = servidores.Split(',');
            MemcachedClient.Setup("Memcached", listaServidores);
            _client = MemcachedClient.GetInstance("Memcached");
            _client.SendReceiveTimeout = 5000;
            _client.ConnectTimeout = 5000;
            _client.MinPoolSize = 1;
            _client.MaxPoolSize = 5;
        }

        public void Add(String key, Object data, String group= null, Int32 expirationTime = 0)
        {
            // A nonzero value is seconds from now, e.g. 300 gives an entry that expires five
            // minutes after this call; 0 stores the entry without an expiry.
            if (expirationTime != 0)
                _client.Set(key, data, DateTime.Now.AddSeconds(expirationTime));
            else
                _client.Set(key, data);
        }

        public void Remove(String key, String group = null)
        {
            _client.Delete(key);
        }

        public Boolean Contains(String key, String group = null)
        {
            // Presence is judged by fetching the whole value and checking it for null.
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
            _client.FlushAll();
        }

        public Object GetData(String key,String group = null)
        {
            return _client.Get(key);
        }

        public long GetTotalOfItems(String group = null)
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
            _client = null;
        }

        public void RemoveAll(IEnumerable<string> keys)
        {
            foreach (var key in keys)
            {
                _client.Delete(key);
            }
        }
    }
}
