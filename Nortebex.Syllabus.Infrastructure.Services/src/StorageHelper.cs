using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Nortebex.Syllabus.Infrastructure.Services
{
    /// <summary>
    /// Static helpers for file names and streams.
    /// </summary>
    public class StorageHelper
    {
        /// <summary>
        /// Hash, MD5 Version.
        /// </summary>
        /// <param name="input">input string</param>
        /// <returns>hashed string</returns>
        public static string GetMD5Hash(string input)
        {
            // The provider is not disposed here.
            MD5CryptoServiceProvider csp = new MD5CryptoServiceProvider();

            //compute hash from the bytes of text
            byte[] data = Encoding.UTF8.GetBytes(input);
            data = csp.ComputeHash(data);

            // Create a new StringBuilder to collect the bytes and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data and format each one as a hexadecimal string.
            foreach (byte d in data)
                sBuilder.Append(d.ToString("x2").ToLower());

            string hash = sBuilder.ToString();
            return hash;
        }

        /// <summary>
        /// Splits on the last dot: "a.b.pdf" gives Name "a.b" and Extension ".pdf"; with no dot,
        /// Extension is empty.
        /// </summary>
        public static SimpleFileInfo GetSimpleFileInfo(string filename)
        {
            if (string.IsNullOrEmpty(filename))
                throw new System.ArgumentException("filename cannot be null or empty", "filename");

            return new SimpleFileInfo
            {
                Name = System.IO.Path.GetFileNameWithoutExtension(filename),
                Extension = System.IO.Path.GetExtension(filename)
            };
        }

        /// <summary>
        /// Converts an instance of Stream to MemoryStream.
        /// </summary>
        /// <param name="stream">A valid instance of Stream to convert into a MemoryStream</param>
        /// <returns>An instance of MemoryStream containing the data of the stream provided</returns>
        public static MemoryStream ConvertStreamToMemoryStream(Stream stream)
        {
            MemoryStream outputStream = new MemoryStream();

            if (stream != null)
            {
                // Fully read the specified stream
                byte[] contents = ReadFullyStream(stream);

                if (contents != null)
                {
                    // Copy the file contents to the MemoryStream and return it
                    BinaryWriter outputWriter = new BinaryWriter(outputStream);
                    outputWriter.Write(contents);
                    outputWriter.Flush();
                    outputStream.Position = 0;
                }
            }

            return outputStream;
        }

        /// <summary>
        /// Reads all contents of the specified stream and returns it.
        /// </summary>
        /// <param name="input">Stream to read</param>
        /// <returns>array of bytes containing all the data within the stream</returns>
        public static byte[] ReadFullyStream(Stream input)
        {
            byte[] buffer = new byte[16384];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }
    }
}
