/*
 * Wraps a Memcached.ClientLibrary client over a socket pool named PoolMemcached, built in the
 * constructor from the comma-separated Syllabus.Cache.ServerList setting. The pool must be
 * configured and initialized before the client is bound to it by name, and every later call goes
 * through that pool until Dispose shuts it down.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using Memcached.ClientLibrary;

namespace Nortebex.Syllabus.Infrastructure.Caching.Memcached
{
    public class MemcachedClientLibraryCacheManager :ICacheManager, IDisposable
    {
        private MemcachedClient _client;
        private SockIOPool _poolMemcached;

        public MemcachedClientLibraryCacheManager()
        {
            var servidores = string.Empty;
            servidores = ConfigurationManager.AppSettings["Syllabus.Cache.ServerList"];
            // A missing setting leaves servidores null, and Split then throws
            // NullReferenceException.
            string[] listaServidores = servidores.Split(',');
            _poolMemcached = SockIOPool.GetInstance("PoolMemcached");

            // Servers and limits are all set before Initialize: between 3 and 5 connections, a
            // 1000 connect timeout, a 3000 socket timeout, failover and Nagle on.
            _poolMemcached.SetServers(listaServidores);
            _poolMemcached.InitConnections = 3;
            _poolMemcached.MinConnections = 3;
            _poolMemcached.MaxConnections = 5;
            _poolMemcached.SocketConnectTimeout = 1000;
            _poolMemcached.SocketTimeout = 3000;
            _poolMemcached.MaintenanceSleep = 30;
            _poolMemcached.Failover = true;
            _poolMemcached.Nagle = true;
            _poolMemcached.Initialize();

            _client = new MemcachedClient();
            // The client finds its pool only by this name, which must match the one passed to
            // GetInstance.
            _client.PoolName = "PoolMemcached";
            _client.EnableCompression = false;
        }

        public void Add(String key, Object data, String group= null, Int32 expirationTime = 0)
        {
            // Nonzero expirationTime is seconds from now, e.g. 60 expires one minute after the
            // call; 0 sets the entry with no expiry.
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
            // Unlike a Get, KeyExists asks only whether the key is present.
            return _client.KeyExists(key);
        }

        public void Flush(String group = null)
        {
            _client.FlushAll();
        }

        public Object GetData(String key, String group = null)
        {
            return _client.Get(key);
        }

        public Int64 GetTotalOfItems(String group = null)
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
            _poolMemcached.Shutdown();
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
