/*
 * Drives navigation in the parent browser window from server code. Each method queues a client
 * script through Ext.Net, which runs when the response reaches the client. Calls either load a URL
 * into a named container with parent.ChangeUrl or replace the parent's whole location. The
 * "Pagina" variants first resolve a relative path against the application root.
 */
using System.Web;
using Ext.Net;
using Nortebex.Syllabus.Framework.Core;
using Newtonsoft.Json;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class ManagerServiciosOnline
    {
        /// <summary>
        /// The default container name used by the three-argument overloads. It is public and
        /// mutable static, so changing it affects every later call in the process.
        /// </summary>
        public static string ContenedorPrincipalServiciosOnline = "PanelContent";

        /// <summary>
        /// JSON.Serialize turns each argument into a JavaScript literal with quotes and escaping.
        /// Note that the client call takes the container first, then url, height and title, which
        /// differs from this method's parameter order.
        /// </summary>
        public static void VisualizaUrlContenedor(string url, int alto, string titulo, string contenedor)
        {
            Ext.Net.X.AddScript(
                string.Format("parent.ChangeUrl({0}, {1}, {2}, {3});",
                              JSON.Serialize(contenedor),
                              JSON.Serialize(url),
                              JSON.Serialize(alto),
                              JSON.Serialize(titulo)));
        }
        /// <summary>
        /// The url is passed as given, unlike VisualizaPagina, and the client's getAbsolutePath
        /// resolves it.
        /// </summary>
        public static void VisualizaUrl(string url)
        {
            Ext.Net.X.AddScript(
                         string.Format("window.parent.location.href = Syllabus.Js.Url.getAbsolutePath({0});",
                              JSON.Serialize(url))
                                     );
        }

        /// <summary>
        /// Joins the application's root path with the relative path, for example the root plus
        /// "Login.aspx".
        /// </summary>
        public static string GetUrl(string pathurl)
        {
            return Nortebex.Syllabus.Framework.Util.UrlCombine(SyllabusApplication.Path, pathurl);
        }

        public static void VisualizaUrlContenedor(string url, int alto, string titulo)
        {
            VisualizaUrlContenedor(url , alto , titulo , ContenedorPrincipalServiciosOnline);
        }


        public static void VisualizaPagina(string pathUrl)
        {
            Ext.Net.X.AddScript(
                string.Format("window.parent.location.href = Syllabus.Js.Url.getAbsolutePath({0});",
                              JSON.Serialize(GetUrl(pathUrl)))
                                     );
        }
        public static void VisualizaPaginaContenedor(string pathUrl, int alto, string titulo, string contenedor)
        {
            Ext.Net.X.AddScript(
                string.Format("parent.ChangeUrl({0}, {1}, {2}, {3});",
                              JSON.Serialize(contenedor),
                              JSON.Serialize(GetUrl(pathUrl)),
                              JSON.Serialize(alto),
                              JSON.Serialize(titulo)));
        }
        public static void VisualizaPaginaContenedor(string pathUrl, int alto, string titulo)
        {
            VisualizaPaginaContenedor(pathUrl , alto , titulo , ContenedorPrincipalServiciosOnline);
        }
        /// <summary>
        /// The main page is opened in the default container at height 750 with an empty title. A
        /// message is URL-encoded into the query string, so "Sesión expirada" becomes
        /// "PrincipalSes.aspx?message=Sesi%c3%b3n+expirada". A null or whitespace message adds no
        /// query string.
        /// </summary>
        public static void VisualizaPaginaPrincipal(string mensajeAlerta = "")
        {
            VisualizaPaginaContenedor(string.IsNullOrWhiteSpace(mensajeAlerta) ? "PrincipalSes.aspx" : string.Format("PrincipalSes.aspx?message={0}" , HttpUtility.UrlEncode(mensajeAlerta)), 750, "");
        }
        /// <summary>
        /// Unlike the main page, the login page replaces the whole parent location instead of
        /// loading into a container.
        /// </summary>
        public static void VisualizaPaginaLogin(string mensajeAlerta = "")
        {
            VisualizaPagina(string.IsNullOrWhiteSpace(mensajeAlerta) ? "Login.aspx" : string.Format("Login.aspx?message={0}", HttpUtility.UrlEncode(mensajeAlerta)));
        }
    }
}
