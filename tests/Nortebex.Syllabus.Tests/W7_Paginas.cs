/*
 * Exercises the page bases through the started site, and the typed session manager in-process. The
 * list test reads the Matriz option's value from Edificios.aspx, passes it as tipoSede to a store
 * request, then posts a row command with the Id that request returned. The permission test sets
 * PERMISOS_ROL_ACTIVO to "S" through the CSLA DataPortal and sets it back to "N" in finally, so
 * later tests run with it off. The session test works on a nested SySessionManager<Paso> over a
 * hand-built HttpContext.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using Csla;
using Nortebex.Syllabus.Framework.Core;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// The page bases on the started site (Edificios.aspx, a list page): paged store refresh (a
    /// failed one answers its message), a row action, the permission check; and the typed session
    /// store.
    /// </summary>
    [Collection("Sitio")]
    public class W7_Paginas
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so a Contenedor is created before every test
        /// here.
        /// </summary>
        public W7_Paginas()
        {
            new Contenedor();
        }

        /// <summary>
        /// The single value keys the one session entry that the session test uses.
        /// </summary>
        public enum Paso
        {
            Datos
        }

        /// <summary>
        /// Adds no members; its static calls use Paso as the key type.
        /// </summary>
        private class Gestor : SySessionManager<Paso>
        {
        }

        private class Datos
        {
            public string Nombre;
        }

        [Fact]
        public void LaListaSeRefrescaPorPaginasYSuFilaSeVisualiza()
        {
            var navegador = new Navegador();
            navegador.IniciarSesion();
            string pagina = navegador.Get("Edificios.aspx");
            string matriz = Regex.Match(pagina, "<option value=\"(\\d+)\">Matriz</option>").Groups[1].Value;

            string datos = navegador.Get("Edificios.aspx?__ExtNetStore=stoEdificios&start=0&limit=10&tipoSede=" + matriz);
            Assert.Equal("application/json", navegador.ContenidoTipo);
            Assert.StartsWith("{\"total\":1,\"data\":[{\"Id\":", datos);
            Assert.Contains("\"Nombre\":\"EDIFICIO CENTRAL\"", datos);
            // Without tipoSede, the same store request answers success false with the page's
            // message.
            Assert.Equal("{\"success\":false,\"errorMessage\":\"TipoSede no válido.\"}",
                navegador.Get("Edificios.aspx?__ExtNetStore=stoEdificios&start=0&limit=10"));

            // The first Id in the page data becomes IdParam for the Visualizar command.
            string id = Regex.Match(datos, "\"Id\":(\\d+)").Groups[1].Value;
            string respuesta = navegador.Post("Edificios.aspx", pagina, new NameValueCollection
            {
                { "__ExtNetEvent", "grdEdificios:Command" }, { "IdParam", id }, { "operacionParam", "Visualizar" }
            });
            Assert.Contains("EDIFICIO CENTRAL (Sede Quito, 1)", respuesta);
        }

        [Fact]
        public void SinPermisoLaPaginaDaSuMensajeYAjaxRecibeJson()
        {
            // The parameter is fetched by the Id of its one row coded PERMISOS_ROL_ACTIVO; Single
            // throws if there is no such row or more than one.
            Parametro parametro = DataPortal.Fetch<Parametro>(new SingleCriteria<Parametro, int>(
                ParametroList.GetParametroList().Single(p => p.Codigo == "PERMISOS_ROL_ACTIVO").Id));
            parametro.Valor = "S";
            // Save returns the saved object, and keeping it lets the finally block save the same
            // instance back.
            parametro = parametro.Save();
            try
            {
                var navegador = new Navegador();
                navegador.IniciarSesion();
                navegador.Get("PrincipalSes.aspx");
                Assert.Contains("No se encuentra autorizado para llamar este servicio", navegador.Get("Edificios.aspx"));
                // The Ajax store call gets the denial as JSON under message, not the HTML page.
                Assert.Equal("{\"success\":false,\"message\":\"No se encuentra autorizado para llamar este servicio\"}",
                    navegador.Get("Edificios.aspx?__ExtNetStore=stoEdificios&start=0&limit=10"));
            }
            finally
            {
                parametro.Valor = "N";
                parametro.Save();
            }
        }

        [Fact]
        public void ElGestorDeSesionGuardaUnValorYRestableceSuCopia()
        {
            Sitio.EnDominioPropio(GuardarYRestablecer);
        }

        private static void GuardarYRestablecer()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null));
            SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, new HttpSessionStateContainer("s",
                new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies,
                SessionStateMode.InProc, false));
            var datos = new Datos { Nombre = "A" };

            // Passing true keeps a copy as well: after the change, getSession still returns the
            // live object ("B"), while restablecerSession brings back the value it had when set
            // ("A").
            Gestor.setSession(Paso.Datos, datos, true);
            datos.Nombre = "B";
            Assert.Equal("B", ((Datos)Gestor.getSession(Paso.Datos)).Nombre);
            Gestor.restablecerSession(Paso.Datos);
            Assert.Equal("A", ((Datos)Gestor.getSession(Paso.Datos)).Nombre);
            HttpContext.Current = null;
        }
    }
}
