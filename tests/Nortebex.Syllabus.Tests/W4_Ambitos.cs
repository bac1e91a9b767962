/*
 * Loads Ambitos.aspx as the signed-in administrator, reads the campus options out of the scope
 * editors' markup, and posts scope values through the page's two buttons. Tareas builds those
 * values from the scopes that the business layer returns for the seeded activity, and Enviar posts
 * them with a fixed date range. The test checks four things in order: both buttons reject a post
 * with no campus and store nothing, a parametrization is saved, the calendar is created once and
 * refused the second time, and a renamed campus is shown encoded.
 */
using System.Collections.Specialized;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Nortebex.Syllabus.ConfiguracionProceso.BL;
using Nortebex.Syllabus.ConfiguracionSistema.BL;
using Nortebex.Syllabus.DependencyResolution;
using Nortebex.Syllabus.Recursos.BL;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// The scope editors of the seeded activity on Ambitos.aspx: built with the activity's scopes
    /// and their options, and the chosen values posted into a parametrization and a calendar.
    /// </summary>
    [Collection("Sitio")]
    public class W4_Ambitos
    {
        public W4_Ambitos()
        {
            // The business-layer calls in Tareas and the test body run in this process, not in the
            // site, and they come after this registration.
            DependencyRegistrar.EnsureDependenciesRegistered();
        }

        /// <summary>
        /// Posts the hidden fields of pagina, the button's direct event, the dates in
        /// day/month/year form and the tasks as JSON text. Returns the "script" field of the JSON
        /// answer.
        /// </summary>
        private static string Enviar(Navegador navegador, string pagina, string boton, JArray tareas)
        {
            var campos = new NameValueCollection
            {
                { "__ExtNetEvent", boton + ":Click" },
                { "dtfInicio", "01/03/2027" },
                { "dtfFin", "31/03/2027" },
                { "tareas", tareas.ToString() }
            };
            return (string)JObject.Parse(navegador.Post("Ambitos.aspx", pagina, campos))["script"];
        }

        /// <summary>
        /// The editors' values as pnlAmbitos.getValuesDynamic() sends them: the first campuses (as
        /// many as cuantas) and the number 30.
        /// </summary>
        private static JArray Tareas(MatchCollection sedes, int cuantas)
        {
            var ambitos = ServicioActividadAmbitoList.Get(ServicioActividadInfo.Get("VALAUTOMATICA").Id);
            // With cuantas 0 the array is empty, which gives the "No se ha seteado el valor"
            // rejection.
            var elegidas = new JArray(sedes.Cast<Match>().Take(cuantas).Select(m => new JObject
            {
                { "Id", int.Parse(m.Groups[1].Value) }, { "Codigo", "" }, { "Nombre", m.Groups[2].Value }
            }));
            // Makes one entry per scope. SEDE gets the chosen ids as an array, with the full
            // objects as its control data. Every other scope gets the number 30. With cuantas 2,
            // SEDE's valores is [id of Cuenca, id of Guayaquil].
            return new JArray(ambitos.Select(a => new JObject
            {
                { "ambitoId", a.Id },
                { "valores", a.Codigo == "SEDE" ? (JToken)new JArray(elegidas.Select(d => d["Id"])) : 30 },
                { "isValueArray", a.Codigo == "SEDE" },
                { "dataControl", a.Codigo == "SEDE" ? (JToken)elegidas : 30 }
            }));
        }

        [Fact]
        public void LosValoresElegidosSeGuardanEnUnaParametrizacionYEnElCalendario()
        {
            var navegador = new Navegador();
            navegador.IniciarSesion();
            string pagina = navegador.Get("Ambitos.aspx");
            // Group 1 is the option's id and group 2 is the campus name, up to the next "&" of the
            // encoded markup.
            MatchCollection sedes = Regex.Matches(pagina, "<option value=\"(\\d+)\">&lt;div class=&#39;x-wrap&#39;&gt;&lt;b&gt;([^&]+)&lt;");
            Assert.Equal(new[] { "Sede Cuenca", "Sede Guayaquil", "Sede Quito" }, sedes.Cast<Match>().Select(m => m.Groups[2].Value));
            Assert.Contains("id=\"_nuf_pnlAmbitos_1\"", pagina);
            Assert.Contains("Colegio de origen", pagina);

            // Counts parametrizations that start on the posted start date, so the rejected posts
            // can be shown to store nothing.
            object antes = W3_FichaPersona.Consultar("SELECT count(*) FROM tsga_parametrizacion WHERE pam_fecha_desde = @p::date", "2027-03-01");
            foreach (string boton in new[] { "btnParametrizacion", "btnCalendario" })
            {
                Assert.Contains("No se ha seteado el valor, en: Sedes", Enviar(navegador, pagina, boton, Tareas(sedes, 0)));
            }
            Assert.Equal(antes, W3_FichaPersona.Consultar("SELECT count(*) FROM tsga_parametrizacion WHERE pam_fecha_desde = @p::date", "2027-03-01"));

            JArray tareas = Tareas(sedes, 2);
            string guardada = Enviar(navegador, pagina, "btnParametrizacion", tareas);
            // The answer's script names the id of the saved parametrization.
            int id = int.Parse(Regex.Match(guardada, "Parametrización (\\d+)").Groups[1].Value);
            Parametrizacion parametrizacion = Parametrizacion.Get(id);
            // The names are sorted, so the order of saving does not matter. Two details are campus
            // names and one is the value 30.
            Assert.Equal(new[] { "30", "Sede Cuenca", "Sede Guayaquil" }, parametrizacion.Detalles.Select(d => d.Nombre).OrderBy(n => n));

            Assert.Contains("Actividades: 1", Enviar(navegador, pagina, "btnCalendario", tareas));
            // Posting the same values again is refused with the existing-configuration message.
            Assert.Contains(Mensajes.ConfiguracionExistente, Enviar(navegador, pagina, "btnCalendario", tareas));

            // A campus name is shown as text: its "&" comes encoded inside the option's markup.
            string renombrar = "UPDATE tsga_centro_universitario SET cen_nombre = @p WHERE cen_codigo = 'CUENCA'";
            W3_FichaPersona.Consultar(renombrar, "Sede Cuenca & Cañar");
            try
            {
                // The name is encoded once inside the option's HTML text and again in the markup.
                // So "&" appears as "&amp;amp;" and "ñ" as "&amp;#241;".
                Assert.Contains("&lt;b&gt;Sede Cuenca &amp;amp; Ca&amp;#241;ar&lt;/b&gt;", navegador.Get("Ambitos.aspx"));
            }
            finally
            {
                // The rename is undone even when the assertion fails, so later tests see the
                // seeded name.
                W3_FichaPersona.Consultar(renombrar, "Sede Cuenca");
            }
        }
    }
}
