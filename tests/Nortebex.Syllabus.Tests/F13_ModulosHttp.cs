using System.Collections.Specialized;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// The HTTP modules on the started site: each request of a signed-in user runs as its
    /// SyPrincipal, and an Ajax request that would go to the login page gets 401 with JSON.
    /// </summary>
    [Collection("Sitio")]
    public class F13_ModulosHttp
    {
        private static readonly NameValueCollection Ajax = new NameValueCollection { { "X-Requested-With", "XMLHttpRequest" } };

        [Fact]
        public void UnPedidoAjaxSinSesionRecibe401ConJson()
        {
            var navegador = new Navegador();
            string respuesta = navegador.Get("Edificios.aspx?__ExtNetStore=stoEdificios&start=0&limit=10", Ajax);
            Assert.Equal(401, navegador.Estado);
            Assert.Equal("{\"Data\":{\"Key\":\"NotAuthorized\",\"Value\":\"/Login.aspx\"}}", respuesta);

            navegador.Get("Edificios.aspx");
            Assert.Equal(302, navegador.Estado);
        }

        [Fact]
        public void ElUsuarioConSesionNavegaComoSuPrincipal()
        {
            var navegador = new Navegador();
            navegador.IniciarSesion();
            string pagina = navegador.Get("Edificios.aspx");
            Assert.Equal(200, navegador.Estado);
            Assert.Contains("id=\"grdEdificios\"", pagina);
            Assert.DoesNotContain("No se encuentra autorizado", pagina);
        }
    }
}
