/*
 * Drives the advanced student search of Personas.aspx the way the browser client does. It sends a
 * store refresh filtered by first surname, then the Aceptar event carrying the chosen row, then
 * the address grid's country and canton selections. The row from the refresh is posted back as is,
 * and the answer of Aceptar supplies the canton id for the last step.
 */
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// The advanced student search of Personas.aspx: its store refreshed as the browser client
    /// asks for it, and its Aceptar sent back to the basic student lookup it is linked to, which
    /// shows the student's education, jobs and addresses in the page's grids.
    /// </summary>
    [Collection("Sitio")]
    public class W2_BusquedaEstudiante
    {
        [Fact]
        public void ElApellidoListaAlEstudianteYAceptarLlenaElBuscadorBasico()
        {
            var navegador = new Navegador();
            navegador.IniciarSesion();
            string pagina = navegador.Get("Personas.aspx");

            // A store refresh names the store in __ExtNetStore and pages with start and limit, and
            // the answer is JSON with total and data.
            JObject resultados = JObject.Parse(navegador.Post("Personas.aspx", pagina, new NameValueCollection
            {
                { "__ExtNetStore", "bavEstudiante_stoResultados" },
                { "start", "0" },
                { "limit", "10" },
                { "txfPrimerApellido", "PÉREZ" }
            }));
            Assert.Equal(1, (int)resultados["total"]);
            JObject estudiante = (JObject)Assert.Single(resultados["data"]);
            Assert.Equal("1710034065", (string)estudiante["Identificacion"]);

            // Values carries the selected rows as a JSON array, here the one row found.
            JObject respuesta = JObject.Parse(navegador.Post("Personas.aspx", pagina, new NameValueCollection
            {
                { "__ExtNetEvent", "bavEstudiante_btnAceptar:Click" },
                { "Values", new JArray(estudiante).ToString() }
            }));
            Assert.True((bool)respuesta["success"]);
            Assert.Equal("1710034065", (string)respuesta["values"]["besEstudiante_txfIdentificacion"]);
            // The hidden identifier takes the Id of the row that was sent.
            Assert.Equal((string)estudiante["Id"], (string)respuesta["values"]["besEstudiante_hddIdentificador"]);
            string grillas = (string)respuesta["script"];
            Assert.Contains("BACHILLER EN CIENCIAS", grillas);
            Assert.Contains("LIBRERÍA EL ESTUDIANTE", grillas);
            Assert.Contains("AV. AMAZONAS", grillas);

            // The country select's event sends the option value of its Ecuador entry, read from
            // the page.
            JObject provincias = JObject.Parse(navegador.Post("Personas.aspx", pagina, new NameValueCollection
            {
                { "__ExtNetEvent", "gdpDirecciones_cbbPais:Select" },
                { "Id", W1_BuscadoresPersona.Opcion(pagina, "gdpDirecciones_cbbPais", "Ecuador") }
            }));
            Assert.Contains("gdpDirecciones_stoProvincia.loadData(", (string)provincias["script"]);
            Assert.Contains("Pichincha", (string)provincias["script"]);

            // The canton id is the first CantonId found in the grids' script.
            JObject parroquias = JObject.Parse(navegador.Post("Personas.aspx", pagina, new NameValueCollection
            {
                { "__ExtNetEvent", "gdpDirecciones_cbbCanton:Select" },
                { "Id", Regex.Match(grillas, "\"CantonId\":(\\d+)").Groups[1].Value }
            }));
            Assert.Contains("Iñaquito", (string)parroquias["script"]);
        }
    }
}
