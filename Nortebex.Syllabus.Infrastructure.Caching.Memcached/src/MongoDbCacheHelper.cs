/*
 * Turns a string into the lowercase hex MD5 digest of its UTF-8 bytes, giving fixed-length
 * document ids.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace Nortebex.Syllabus.Infrastructure.Caching.Memcached
{
    static class MongoDbCacheHelper
    {
        public static string MD5(string value)
        {
            var md5CryptoService = new MD5CryptoServiceProvider();
            var data = Encoding.UTF8.GetBytes(value);
            var stringBulder = new StringBuilder();
            data = md5CryptoService.ComputeHash(data);

            foreach (var b in data)
            {
                // Each of the 16 digest bytes becomes two hex digits, e.g. 10 gives "0a", for 32
                // characters in all.
                stringBulder.Append(b.ToString("x2").ToLower());
            }
            return stringBulder.ToString();
        }
    }

}
