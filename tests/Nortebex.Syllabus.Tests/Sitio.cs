using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

// The site's start reloads the database: no collection runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// The web application as scripts/start serves it (nginx + fastcgi-mono-server4), started once for
    /// every test class of the collection "Sitio" and stopped after them.
    /// </summary>
    public class Sitio : IDisposable
    {
        public const string Puerto = "8091";

        public Sitio()
        {
            Script("start");
        }

        public void Dispose()
        {
            Script("stop");
        }

        public static string Direccion(string pagina)
        {
            return "http://127.0.0.1:" + Puerto + "/" + pagina;
        }

        /// <summary>
        /// Runs a test body in an application domain of its own: a web control or HttpContext made by
        /// hand switches its domain to the web configuration, which holds no connection strings for
        /// the tests that follow.
        /// </summary>
        public static void EnDominioPropio(CrossAppDomainDelegate prueba)
        {
            AppDomain dominio = AppDomain.CreateDomain("Prueba", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                dominio.DoCallBack(prueba);
            }
            finally
            {
                AppDomain.Unload(dominio);
            }
        }

        public static string Raiz()
        {
            var carpeta = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(carpeta.FullName, "Nortebex.Syllabus.sln")))
            {
                carpeta = carpeta.Parent;
            }
            return carpeta.FullName;
        }

        private static void Script(string nombre)
        {
            var inicio = new ProcessStartInfo("bash", Path.Combine("scripts", nombre))
            {
                WorkingDirectory = Raiz(),
                UseShellExecute = false
            };
            inicio.EnvironmentVariables["SYLLABUS_NO_BUILD"] = "1";
            // The page tests start from the seeded database.
            inicio.EnvironmentVariables["SYLLABUS_DB_RELOAD"] = "1";
            inicio.EnvironmentVariables["SYLLABUS_HTTP_PORT"] = Puerto;
            inicio.EnvironmentVariables["SYLLABUS_FCGI_PORT"] = "9091";
            using (var proceso = Process.Start(inicio))
            {
                proceso.WaitForExit();
                Assert.Equal(0, proceso.ExitCode);
            }
        }
    }

    [CollectionDefinition("Sitio")]
    public class ColeccionSitio : ICollectionFixture<Sitio>
    {
    }

    /// <summary>
    /// A browser of the started site: keeps its cookies, follows no redirect by itself, and posts a
    /// page's form back with the page's hidden fields (view state) as a browser would.
    /// </summary>
    public class Navegador
    {
        public CookieContainer Cookies = new CookieContainer();
        public int Estado;
        public string Ubicacion;
        public string ContenidoTipo;

        /// <summary>
        /// The administrator's signed-in cookies, shared by every browser of the run: the access
        /// rules allow one open session per account.
        /// </summary>
        private static CookieCollection _sesion;

        /// <summary>
        /// Signs in as the seeded administrator through Login.aspx (once per run; later calls take
        /// the same session) and keeps the cookies.
        /// </summary>
        public void IniciarSesion()
        {
            lock (typeof(Navegador))
            {
                if (_sesion == null)
                {
                    string ingreso = Get("Login.aspx");
                    Post("Login.aspx", ingreso, new NameValueCollection
                    {
                        { "txtUsuario", "administrador" }, { "txtContrasenia", "Syllabus.2026" }, { "btnIngresar", "Aceptar" }
                    });
                    Assert.Equal(302, Estado);
                    _sesion = Cookies.GetCookies(new Uri(Sitio.Direccion("")));
                }
                Cookies.Add(_sesion);
            }
        }

        /// <summary>
        /// Signs out (Login.aspx?salir=1), which finishes the shared session.
        /// </summary>
        public void CerrarSesion()
        {
            lock (typeof(Navegador))
            {
                Get("Login.aspx?salir=1");
                _sesion = null;
            }
        }

        public string Get(string pagina, NameValueCollection encabezados = null)
        {
            return Pedir("GET", pagina, null, encabezados);
        }

        /// <summary>
        /// Posts the fields, plus the hidden fields of the page that was answered before (the
        /// form of <paramref name="anterior"/>), to the page.
        /// </summary>
        public string Post(string pagina, string anterior, NameValueCollection campos, NameValueCollection encabezados = null)
        {
            var todos = new NameValueCollection();
            if (anterior != null)
            {
                foreach (Match oculto in Regex.Matches(anterior, "<input type=\"hidden\" name=\"(__[A-Z]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                {
                    todos[oculto.Groups[1].Value] = WebUtility.HtmlDecode(oculto.Groups[2].Value);
                }
            }
            todos.Add(campos);
            var cuerpo = new StringBuilder();
            foreach (string clave in todos.AllKeys)
            {
                if (cuerpo.Length > 0)
                {
                    cuerpo.Append('&');
                }
                cuerpo.Append(Uri.EscapeDataString(clave)).Append('=').Append(Uri.EscapeDataString(todos[clave] ?? ""));
            }
            return Pedir("POST", pagina, cuerpo.ToString(), encabezados);
        }

        private string Pedir(string metodo, string pagina, string cuerpo, NameValueCollection encabezados)
        {
            var pedido = (HttpWebRequest)WebRequest.Create(pagina.StartsWith("http") ? pagina : Sitio.Direccion(pagina.TrimStart('/')));
            pedido.Method = metodo;
            pedido.AllowAutoRedirect = false;
            pedido.CookieContainer = Cookies;
            if (encabezados != null)
            {
                pedido.Headers.Add(encabezados);
            }
            if (cuerpo != null)
            {
                pedido.ContentType = "application/x-www-form-urlencoded";
                byte[] datos = Encoding.UTF8.GetBytes(cuerpo);
                using (Stream salida = pedido.GetRequestStream())
                {
                    salida.Write(datos, 0, datos.Length);
                }
            }
            HttpWebResponse respuesta;
            try
            {
                respuesta = (HttpWebResponse)pedido.GetResponse();
            }
            catch (WebException error)
            {
                respuesta = (HttpWebResponse)error.Response;
                if (respuesta == null)
                {
                    throw;
                }
            }
            using (respuesta)
            using (var lector = new StreamReader(respuesta.GetResponseStream(), Encoding.UTF8))
            {
                Estado = (int)respuesta.StatusCode;
                Ubicacion = respuesta.Headers["Location"];
                ContenidoTipo = respuesta.ContentType;
                return lector.ReadToEnd();
            }
        }
    }
}
