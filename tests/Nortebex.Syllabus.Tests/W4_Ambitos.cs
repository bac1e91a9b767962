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
            DependencyRegistrar.EnsureDependenciesRegistered();
        }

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

        [Fact]
        public void LosValoresElegidosSeGuardanEnUnaParametrizacionYEnElCalendario()
        {
            var navegador = new Navegador();
            navegador.IniciarSesion();
            string pagina = navegador.Get("Ambitos.aspx");
            MatchCollection sedes = Regex.Matches(pagina, "<option value=\"(\\d+)\">&lt;div class=&#39;x-wrap&#39;&gt;&lt;b&gt;([^&]+)&lt;");
            Assert.Equal(new[] { "Sede Cuenca", "Sede Guayaquil", "Sede Quito" }, sedes.Cast<Match>().Select(m => m.Groups[2].Value));
            Assert.Contains("id=\"_nuf_pnlAmbitos_1\"", pagina);
            Assert.Contains("Colegio de origen", pagina);

            var ambitos = ServicioActividadAmbitoList.Get(ServicioActividadInfo.Get("VALAUTOMATICA").Id);
            var tareas = new JArray(ambitos.Select(a => new JObject
            {
                { "Id", a.Id }, { "VariableNegocioId", a.VariableNegocioId }, { "Codigo", a.Codigo }, { "Nombre", a.Nombre },
                { "UserControlCodigo", a.UserControlCodigo },
                { "valor", a.Codigo == "SEDE"
                    ? (JToken)new JArray(sedes.Cast<Match>().Take(2).Select(m => new JObject { { "Id", int.Parse(m.Groups[1].Value) }, { "Codigo", "" }, { "Nombre", m.Groups[2].Value } }))
                    : "30" }
            }));

            string guardada = Enviar(navegador, pagina, "btnParametrizacion", tareas);
            int id = int.Parse(Regex.Match(guardada, "Parametrización (\\d+)").Groups[1].Value);
            Parametrizacion parametrizacion = Parametrizacion.Get(id);
            Assert.Equal(new[] { "30", "Sede Cuenca", "Sede Guayaquil" }, parametrizacion.Detalles.Select(d => d.Nombre).OrderBy(n => n));

            Assert.Contains("Actividades: 1", Enviar(navegador, pagina, "btnCalendario", tareas));
            Assert.Contains(Mensajes.ConfiguracionExistente, Enviar(navegador, pagina, "btnCalendario", tareas));
        }
    }
}
