using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// The business-language rule of Reglas.aspx: the editor's handler checks a text against the
    /// vocabulary, and the page's callback saves the text into the rule document.
    /// </summary>
    [Collection("Sitio")]
    public class E1_EditorReglas
    {
        public const string Regla = "6f0b2c1e-2a51-4c8e-9a43-0d6b1c9e7a11";

        public static string Pedido(int tipo, string uuid, string texto)
        {
            return "{\"RequestType\":" + tipo + ",\"TimeStamp\":\"1\",\"EditorControlReference\":\"rleRegla\",\"DataCacheEnabled\":true,"
                + "\"CustomArgs\":[[\"boundGuid\",\"" + uuid + "\"]],\"RuleText\":\"" + texto + "\"}";
        }

        /// <summary>Posts the save request of the page's rule editor as its ASP.NET callback.</summary>
        public static string Guardar(Navegador navegador, string pagina, string anterior, string uuid, string texto)
        {
            string cuerpo = Pedido(6, uuid, texto);
            return navegador.Post(pagina, anterior, new NameValueCollection
            {
                { "__CALLBACKID", "rleRegla" },
                { "__CALLBACKPARAM", "{\"RequestType\":6,\"RequestBody\":\"" + cuerpo.Replace("\"", "\\\"") + "\"}" }
            });
        }

        /// <summary>A client of the editors' handlers with the browser's sign-in cookie.</summary>
        public static WebClient Cliente(Navegador navegador)
        {
            var cliente = new WebClient { Encoding = Encoding.UTF8 };
            cliente.Headers[HttpRequestHeader.Cookie] = navegador.Cookies.GetCookieHeader(new System.Uri(Sitio.Direccion("")));
            return cliente;
        }

        [Fact]
        public void ElManejadorRechazaUnaPalabraAjenaYGuardarEscribeElDocumento()
        {
            string documento = Path.Combine(Sitio.Raiz(), "Nortebex.Syllabus.ControlesGenerales.Web", "App_Data", "Reglas", "reconocimiento.xml");
            byte[] original = File.ReadAllBytes(documento);
            try
            {
                var navegador = new Navegador();
                navegador.IniciarSesion();
                string pagina = navegador.Get("Reglas.aspx");
                Assert.Contains("the modalidad of", pagina);

                WebClient cliente = Cliente(navegador);
                cliente.Headers["RequestType"] = "RequestTypeRefreshEditor";
                string respuesta = cliente.UploadString(Sitio.Direccion("IlogRuleEditorHandler.ashx"),
                    Pedido(1, Regla, "if the color of reconocimiento is 1 then set the inicio of salida to 2012-01-01;"));
                Assert.Contains("\"Status\":0", respuesta);
                Assert.Contains("&#39;color&#39; no pertenece al vocabulario", respuesta);

                string texto = "if the modalidad of reconocimiento is 2 then set the inicio of salida to 2013-01-01;";
                // A save posted with an empty guid writes nothing, and the answer says so.
                Assert.DoesNotContain("save successful", Guardar(navegador, "Reglas.aspx", pagina, System.Guid.Empty.ToString(), texto));
                Assert.Contains("save successful", Guardar(navegador, "Reglas.aspx", pagina, Regla, texto));
                Assert.Contains(texto, File.ReadAllText(documento));
            }
            finally
            {
                File.WriteAllBytes(documento, original);
            }
        }
    }
}
