using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// Portal navigation: the footer's Atrás button of Default.aspx leads to the main page, the
    /// script that loads a page into the portal's container (ManagerServiciosOnline) is served, and
    /// the main and sign-in pages answer.
    /// </summary>
    [Collection("Sitio")]
    public class W6_Navegacion
    {
        [Fact]
        public void ElBotonAtrasLlevaALaPaginaPrincipal()
        {
            var navegador = new Navegador();
            string pagina = navegador.Get("Default.aspx");
            string boton = Regex.Match(pagina, "value=\"(\\w+:Click)\">Atr&#225;s<").Groups[1].Value;
            string respuesta = navegador.Post("Default.aspx", pagina, new NameValueCollection { { "__ExtNetEvent", boton } });
            Assert.Contains("window.parent.location.href = Syllabus.Js.Url.getAbsolutePath(\"/PrincipalSes.aspx\")", (string)Newtonsoft.Json.Linq.JObject.Parse(respuesta)["script"]);

            bool cargaContenedor = Regex.Matches(pagina, "<script type=\"text/javascript\" src=\"(/WebResource.axd[^\"]+)\"").Cast<Match>()
                .Any(s => navegador.Get(WebUtility.HtmlDecode(s.Groups[1].Value)).Contains("window.ChangeUrl = function (contenedor, url, alto, titulo)"));
            Assert.True(cargaContenedor);

            // The pages the helpers lead to: the main page, which sends the unsigned to the sign-in page.
            navegador.Get("PrincipalSes.aspx");
            Assert.Contains("/Login.aspx", navegador.Ubicacion);
            Assert.Contains("txtContrasenia", navegador.Get("Login.aspx"));
        }
    }
}
