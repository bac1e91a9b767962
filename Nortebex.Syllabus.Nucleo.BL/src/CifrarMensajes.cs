using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Nortebex.Syllabus.Nucleo.BL
{
    /// <summary>
    /// The two method pairs differ. EncriptarSao/DesencriptarSao use CBC and Base64 text, while
    /// EncriptaMensaje/DesencriptaMensaje use ECB and raw bytes, so one pair cannot read the
    /// other's output.
    /// </summary>
    public class CifrarMensajes
    {
        /// <summary>
        /// Codificar mediante el algoritmo Rijndael.
        /// </summary>
        /// <param name="cadena">ejemplo : {usuario}{'|'}{password}{'|'}{registro_sistema}{'|'}{fecha_generación}.</param>
        /// <param name="key"></param>
        /// <param name="iv"></param>
        /// <returns></returns>
        public static string EncriptarSao(string cadena, byte[] key, byte[] iv)
        {
            // Empty input is rejected the same way as null.
            if (cadena == null || cadena.Length <= 0) { throw new ArgumentNullException("El mensaje a encriptar es nulo"); }
            if (key == null || key.Length <= 0) { throw new ArgumentNullException("La clave es nula"); }
            if (iv == null || iv.Length <= 0) { throw new ArgumentNullException("El vector de inicialización es nulo"); }

            // Default Rijndael settings apply: 128-bit blocks, CBC and PKCS7 padding. key must be
            // 16, 24 or 32 bytes and iv 16 bytes, or CreateEncryptor throws.
            Rijndael inicializadorEncriptador = Rijndael.Create();

            // Create a MemoryStream to accept the encrypted bytes 
            MemoryStream entradaCifrado = new MemoryStream();

            // Create a CryptoStream through which we are going to be pumping our
            // data. 
            CryptoStream encryStream = new CryptoStream(entradaCifrado,
               inicializadorEncriptador.CreateEncryptor(key, iv), CryptoStreamMode.Write);

            // Convert the passed string to a byte array
            byte[] cadenaBaUnashort = Encoding.UTF8.GetBytes(cadena);

            // Write the byte array to the crypto stream and flush it.
            encryStream.Write(cadenaBaUnashort, 0, cadenaBaUnashort.Length);
            // This writes the padded last block. Reading the buffer before this call would drop
            // that block.
            encryStream.FlushFinalBlock();

            // Get an array of bytes from the 
            // MemoryStream that holds the 
            // encrypted data. 
            byte[] ret = entradaCifrado.ToArray();

            // Close the streams.
            entradaCifrado.Close();
            encryStream.Close();

            // Return the encrypted buffer.
            return Convert.ToBase64String(ret);
        }
        /// <summary>
        /// Desencriptar mediante el algoritmo Rijndael.
        /// </summary>
        /// <param name="cadena">ejemplo : {usuario}{'|'}{password}{'|'}{registro_sistema}{'|'}{fecha_generación}.</param>
        /// <param name="key"></param>
        /// <param name="iv"></param>
        /// <returns></returns>
        public static string DesencriptarSao(String cadena, byte[] key, byte[] iv)
        {
            if (cadena == null || cadena.Length <= 0) { throw new ArgumentNullException("El mensaje a encriptar es nulo"); }
            if (key == null || key.Length <= 0) { throw new ArgumentNullException("La clave es nula"); }
            if (iv == null || iv.Length <= 0) { throw new ArgumentNullException("El vector de inicialización es nulo"); }

            // cadena must be Base64 text from EncriptarSao made with the same key and iv. Bad
            // Base64 throws FormatException.
            byte[] encryptedtext = Convert.FromBase64String(cadena);
            // The plaintext left after padding is removed is never longer than the ciphertext, so
            // this buffer is always large enough.
            byte[] results = new byte[encryptedtext.Length];

            // Create the decriptor
            Rijndael cryptoProvider = Rijndael.Create();
            // Create a MemoryStream that is going to accept the
            // decrypted bytes 
            MemoryStream ms = new MemoryStream(encryptedtext);

            // Create a CryptoStream through which we are going to be
            // pumping our data. 
            CryptoStream decStream =
                new CryptoStream(ms, cryptoProvider.CreateDecryptor(key, iv), CryptoStreamMode.Read);

            // Now will will decrypt.  
            int read = 0;
            int n;
            // Read may return fewer bytes than requested, so the loop runs until it returns 0.
            while ((n = decStream.Read(results, read, results.Length - read)) > 0) { read += n; }

            // Close everything
            ms.Close();
            decStream.Close();

            // Only the bytes actually read are decoded, which leaves out the zeroed tail of
            // results.
            return Encoding.UTF8.GetString(results, 0, read);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="mensaje"></param>
        /// <param name="key"></param>
        /// <param name="iv"></param>
        /// <returns></returns>
        public static byte[] EncriptaMensaje(string mensaje, byte[] key, byte[] iv)
        {
            if (mensaje == null || mensaje.Length <= 0) { throw new ArgumentNullException("El mensaje a encriptar es nulo"); }
            if (key == null || key.Length <= 0) { throw new ArgumentNullException("La clave es nula"); }
            if (iv == null || iv.Length <= 0) { throw new ArgumentNullException("El vector de inicialización es nulo"); }
            
            byte[] encrypted;

            // Create a Rijndael object
            // with the specified key and vector.
            using (Rijndael rijAlg = Rijndael.Create())
            {
                rijAlg.Key = key;
                rijAlg.IV = iv;
                // This must stay the same mode as in DesencriptaMensaje, or the bytes cannot be
                // read back.
                rijAlg.Mode = CipherMode.ECB;

                // Create an encryptor to perform the stream transform.
                ICryptoTransform encryptor = rijAlg.CreateEncryptor(rijAlg.Key, rijAlg.IV);

                // Create the streams used for encryption.
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        // The writer encodes as UTF-8. Disposing it closes the CryptoStream, which
                        // writes the final padded block.
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {

                            //Write all data to the stream.
                            swEncrypt.Write(mensaje);
                        }
                        // Taken only after the writer is disposed, so the final block is included.
                        // ToArray still works on the closed MemoryStream.
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }

            // Return the encrypted bytes from the memory stream.
            return encrypted;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="msEncriptado"></param>
        /// <param name="key"></param>
        /// <param name="iv"></param>
        /// <returns></returns>
        public static string DesencriptaMensaje(byte[] msEncriptado, byte[] key, byte[] iv)
        {
            if (msEncriptado == null || msEncriptado.Length <= 0) { throw new ArgumentNullException("El mensaje a desencriptar es nulo"); }
            if (key == null || key.Length <= 0) { throw new ArgumentNullException("La clave de desencriptación es nula"); }
            if (iv == null || iv.Length <= 0) { throw new ArgumentNullException("El vector de inicialización es nulo"); }
            
            string mensaje = null;

            // Create an Rijndael object
            // with the specified key and vector.
            using (Rijndael rijAlg = Rijndael.Create())
            {
                rijAlg.Key = key;
                rijAlg.IV = iv;
                // ECB here matches EncriptaMensaje. A wrong key or mode usually fails as a
                // CryptographicException on the padding.
                rijAlg.Mode = CipherMode.ECB;

                // Create a decrytor to perform the stream transform.
                ICryptoTransform decryptor = rijAlg.CreateDecryptor(rijAlg.Key, rijAlg.IV);

                // Create the streams used for decryption.
                using (MemoryStream msDecrypt = new MemoryStream(msEncriptado))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        // The reader decodes as UTF-8 unless a byte order mark says otherwise,
                        // matching the writer in EncriptaMensaje.
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        {
                            // Read the decrypted bytes from the decrypting stream
                            // and place them in a string.
                            mensaje = srDecrypt.ReadToEnd();

                        }

                    }
                }

            }
            return mensaje;

        }
    }
}
