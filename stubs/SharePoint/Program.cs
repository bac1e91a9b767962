// Stand-in for SharePoint's document libraries (SharePoint cannot run here): a small HTTP server
// over a local folder. GET <address>/<site>/<library>/<document> answers the file of that path
// under the folder; PUT writes it. Requests must carry the Basic credentials of the settings
// SharePoint.Usuario and SharePoint.Clave; without them the answer is 401 with a Basic challenge.
using System;
using System.Configuration;
using System.IO;
using System.Net;

namespace SharePoint
{
    public static class Program
    {
        /// <param name="args">The address to listen on (http://127.0.0.1:9096/) and the folder.</param>
        public static void Main(string[] args)
        {
            string carpeta = Path.GetFullPath(args[1]).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            HttpListener servidor = new HttpListener();
            servidor.Prefixes.Add(args[0]);
            servidor.AuthenticationSchemes = AuthenticationSchemes.Basic;
            servidor.Realm = "SharePoint";
            servidor.Start();
            Console.WriteLine("Biblioteca de documentos: {0} -> {1}", args[0], carpeta);
            while (true)
            {
                HttpListenerContext contexto = servidor.GetContext();
                try
                {
                    Atender(contexto, carpeta);
                }
                catch (Exception error)
                {
                    Console.WriteLine(error);
                    contexto.Response.StatusCode = 500;
                }
                contexto.Response.Close();
            }
        }

        private static void Atender(HttpListenerContext contexto, string carpeta)
        {
            HttpListenerBasicIdentity identidad = contexto.User == null ? null : contexto.User.Identity as HttpListenerBasicIdentity;
            if (identidad == null || identidad.Name != ConfigurationManager.AppSettings["SharePoint.Usuario"]
                || identidad.Password != ConfigurationManager.AppSettings["SharePoint.Clave"])
            {
                contexto.Response.StatusCode = 401;
                contexto.Response.AddHeader("WWW-Authenticate", "Basic realm=\"SharePoint\"");
                return;
            }
            string archivo = Path.GetFullPath(Path.Combine(carpeta, Uri.UnescapeDataString(contexto.Request.Url.AbsolutePath).TrimStart('/')));
            if (!archivo.StartsWith(carpeta, StringComparison.Ordinal))
            {
                contexto.Response.StatusCode = 403;
                return;
            }
            if (contexto.Request.HttpMethod == "PUT")
            {
                Directory.CreateDirectory(Path.GetDirectoryName(archivo));
                using (FileStream destino = File.Create(archivo))
                {
                    contexto.Request.InputStream.CopyTo(destino);
                }
                contexto.Response.StatusCode = 201;
            }
            else if (contexto.Request.HttpMethod == "GET" && File.Exists(archivo))
            {
                byte[] datos = File.ReadAllBytes(archivo);
                contexto.Response.ContentType = "application/octet-stream";
                contexto.Response.ContentLength64 = datos.Length;
                contexto.Response.OutputStream.Write(datos, 0, datos.Length);
            }
            else
            {
                contexto.Response.StatusCode = 404;
            }
        }
    }
}
