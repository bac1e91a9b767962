/*
 * Posts the person lookup's Buscar event on Personas.aspx with an identification type and number.
 * It reads the JSON answer for the filled name, for the selection event, and for the messages
 * given for an unknown number or a missing type.
 */
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// The basic person lookup of Personas.aspx, searched by a form post as a browser would send
    /// its direct event.
    /// </summary>
    [Collection("Sitio")]
    public class W1_BuscadoresPersona
    {
        /// <summary>
        /// Returns the value of the option whose text is texto in the select named select, or an
        /// empty string when either match fails. Because texto goes into the pattern as is, it must
        /// match the page's HTML text with its entities included.
        /// </summary>
        internal static string Opcion(string pagina, string select, string texto)
        {
            string lista = Regex.Match(pagina, "<select[^>]*name=\"" + select + "\".*?</select>", RegexOptions.Singleline).Value;
            return Regex.Match(lista, "<option value=\"(\\d+)\">" + texto + "</option>").Groups[1].Value;
        }

        /// <summary>
        /// An empty tipo sends an empty type id instead of looking one up in the page.
        /// </summary>
        private static JObject Buscar(Navegador navegador, string pagina, string identificacion, string tipo = "C&#233;dula")
        {
            return JObject.Parse(navegador.Post("Personas.aspx", pagina, new NameValueCollection
            {
                { "__ExtNetEvent", "bpePersona_btnBuscar:Click" },
                { "TipoIdentificacionId", tipo == "" ? "" : Opcion(pagina, "bpePersona_cbbIdentificacionTipos", tipo) },
                { "Identificacion", identificacion }
            }));
        }

        [Fact]
        public void LaCedulaDelEstudianteLlenaSuNombreYElijeUnaVez()
        {
            var navegador = new Navegador();
            navegador.IniciarSesion();
            string pagina = navegador.Get("Personas.aspx");

            JObject encontrado = Buscar(navegador, pagina, "1710034065");
            Assert.True((bool)encontrado["success"]);
            Assert.Equal("Pérez López Juan Carlos", (string)encontrado["values"]["bpePersona_txfNombresPersona"]);
            // Exactly one raiseEventSet call is expected, so the selection is raised once.
            Assert.Single(Regex.Matches((string)encontrado["script"], "bpePersona\\.raiseEventSet\\("));

            JObject desconocido = Buscar(navegador, pagina, "1790012345");
            Assert.Contains("La identificación no corresponde a una persona registrada en el sistema.", (string)desconocido["script"]);

            // Without a type the search answers the criterio's rule and finds no one.
            JObject sinTipo = Buscar(navegador, pagina, "1710034065", "");
            Assert.Null(sinTipo["values"]["bpePersona_txfNombresPersona"]);
            Assert.Contains("no válido", sinTipo.ToString());
        }
    }
}
