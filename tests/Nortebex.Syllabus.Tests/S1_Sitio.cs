/*
 * Fetches Default.aspx from the site that the Sitio collection fixture started, and checks its
 * texts and its stylesheet. It then posts the Aceptar button's direct event back with the page's
 * view state, as a browser would. Last, it checks the script that comes back and the site's log.
 * One UTF-8 WebClient makes every request.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// The web application as scripts/start serves it, asked for a page and sent a direct event as
    /// a browser would.
    /// </summary>
    [Collection("Sitio")]
    public class S1_Sitio
    {
        [Fact]
        public void LaPaginaSeSirveConSusTextosYElPieAtiendeSusEventos()
        {
            var cliente = new WebClient { Encoding = Encoding.UTF8 };
            string direccion = Sitio.Direccion("Default.aspx");
            string pagina = cliente.DownloadString(direccion);

            Assert.Contains("Financiamiento de los estudios actuales", pagina);
            // The vehicle and credit-card questions each offer a yes and a no.
            Assert.Equal(2, Regex.Matches(pagina, ">S&#237;</label>").Count);
            Assert.Contains(">Aceptar</button>", pagina);
            // Group 1 is the href of the first stylesheet link in the page.
            string hoja = Regex.Match(pagina, "<link rel=\"stylesheet\"[^>]*href=\"([^\"]+)\"").Groups[1].Value;
            // The href is appended straight after the port, so it must start with a slash. It is
            // HTML-decoded because markup can hold encoded entities such as &amp; in a query
            // string.
            Assert.StartsWith("/* Tema general", cliente.DownloadString("http://127.0.0.1:" + Sitio.Puerto + WebUtility.HtmlDecode(hoja)));

            // The Aceptar button's value holds the Ext.NET event name ending in ":Click", which
            // goes back as __ExtNetEvent.
            string boton = Regex.Match(pagina, "value=\"(\\w+:Click)\">Aceptar<").Groups[1].Value;
            var formulario = new NameValueCollection
            {
                { "__VIEWSTATE", Regex.Match(pagina, "id=\"__VIEWSTATE\" value=\"([^\"]*)\"").Groups[1].Value },
                { "__ExtNetEvent", boton }
            };
            // Only the view state and the event name are posted. The answer is JSON, not a page.
            string respuesta = Encoding.UTF8.GetString(cliente.UploadValues(direccion, formulario));
            // The "script" field holds what the browser would run. Here it moves to step 2 of the
            // same page.
            Assert.Contains("getAbsolutePath(\"/Default.aspx?paso=2\")", (string)Newtonsoft.Json.Linq.JObject.Parse(respuesta)["script"]);

            string bitacora = File.ReadAllText(Path.Combine(Sitio.Raiz(), "Nortebex.Syllabus.ControlesGenerales.Web", "App_Data", "logs", "syllabus.log"));
            Assert.Contains("Tiempo del Request " + direccion, bitacora);
        }
    }
}
