/*
 * Turns a string into a 32-character lowercase hex MD5 digest. The string is encoded as UTF-8,
 * hashed to 16 bytes, and each byte is written as two hex digits.
 */
using System.Text;
using System.Security.Cryptography;

namespace Nortebex.Syllabus.Infrastructure.Caching.LocalNotifier
{
    internal static class MongoDbCacheHelper
    {
        public static string MD5(string value)
        {
            var md5 = new MD5CryptoServiceProvider();
            var bytes = Encoding.UTF8.GetBytes(value);

            var sb = new StringBuilder();

            bytes = md5.ComputeHash(bytes);

            foreach (var t in bytes)
            {
                sb.Append(t.ToString("x2").ToLower());
            }

            return sb.ToString();
        }
    }
}
