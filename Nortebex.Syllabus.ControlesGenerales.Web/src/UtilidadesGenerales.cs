using System;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
using System.Security.Cryptography;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class UtilidadesGenerales
    {
        /// <summary>
        /// Obtiene el nombre del camp
        /// </summary>
        /// <param name="property"></param>
        /// <returns></returns>
        public static string GetName(Expression<Func<object>> property)
        {
            // Reads the member name from the expression text, e.g. "value(X).txfPrimerNombre"
            // gives "txfPrimerNombre".
            var body = property.Body.ToString();
            var splited = body.Split('(');
            if (splited[0].Equals("value"))
                return body.Split('.').Last();
            // Value types are boxed into a Convert(...) node, so the trailing ")" is cut, and on
            // Mono the target type after a comma: "Convert(value(X).Edad, Object)" gives "Edad".
            if (splited[0].Equals("Convert"))
            {
                var camI = body.Split('.').Last();
                return camI.Split(')', ',').First();
            }
            return body.Split('.').Last();
        }

        public static string getMD5(string value)
        {
            //Declaramos la instancia y el Parseador.
            MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
            // UTF-8 bytes are hashed and written as lowercase hex, two characters per byte, 32 in
            // all.
            byte[] bytesDePass = Encoding.UTF8.GetBytes(value);
            StringBuilder objMD5string = new StringBuilder();

            //Calcula el valor de hash para los datos de entrada especificados.
            bytesDePass = provider.ComputeHash(bytesDePass);
            //Convierte el md5 a string.
            foreach (byte valorPass in bytesDePass)
                objMD5string.Append(valorPass.ToString("x2").ToLower());

            return objMD5string.ToString();
        }// Fin del 'getMD5'


        /// <summary>
        /// Metodo que devuelve el tamaño del archivo en formato legible
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        public static string GetFileSize(long size)
        {
            // Values keep one decimal by scaling by 10 before integer division: 1536 bytes gives
            // 15 then 1.5 KB.
            if (size < 1024) return size + " bytes";
            if (size < 1024 * 1024)
            {
                long sizeK = (size * 10) / 1024;
                return Math.Round(Convert.ToDecimal(sizeK)) / 10 + " KB";
            }
            else
            {
                // Same scaling for MB: 3,670,016 bytes gives 35 then 3.5 MB. Anything from 1 MB up
                // is shown in MB.
                long sizeM = (size * 10) / (1024 * 1024);
                return Convert.ToDecimal(Math.Round(Convert.ToDecimal(sizeM))) / 10 + " MB";
            }
        }


        /// <summary>
        /// Keeps only the final extension and replaces listed characters in the base name with "_";
        /// inner dots also become "_", so "a.b.pdf" gives "a_b.pdf".
        /// </summary>
        public static string LimpiezaNombre(string nombreArchivo)
        {
            string[] extensionArchivo = nombreArchivo.Split('.');

            var index = nombreArchivo.LastIndexOf('.');
            // A name with no dot has nothing to split and throws; a leading-dot name like ".txt"
            // passes with an empty base.
            if (!(extensionArchivo.Count() > 1))
            {
                throw new Exception("No está permitido archivos sin extensión, el archivo que desea subir es: " + nombreArchivo);
            }
            string nombreArchivoSinExtension = nombreArchivo.Substring(0, index);

            string[] arregloNoValidos = { "%", "#", "&", "(", ")","$", "{", "}", "ç","Ç","[","]","<",">","º","|","~","^",".",'“'.ToString(),'”'.ToString() };
            for (int i = 0; i < arregloNoValidos.Length; i++)
            {
                nombreArchivoSinExtension = nombreArchivoSinExtension.Replace(arregloNoValidos[i], "_");
            }
            return nombreArchivoSinExtension + "." + extensionArchivo[extensionArchivo.Length - 1];
        }


        }
}
