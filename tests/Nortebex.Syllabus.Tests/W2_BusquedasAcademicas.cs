/*
 * Exercises the stores of the advanced searches and the record picker on Programas.aspx, and the
 * Aceptar of the component search. Recargar posts a store refresh from a fresh signed-in browser
 * with no prior page, and the tests compare the raw JSON text. Filter ids come from the database
 * through W3_FichaPersona.Consultar and are not fixed in the test. The picker test first finds a
 * student and a program through their lookups, then passes their hidden ids as the picker's
 * filters.
 */
using System.Collections.Specialized;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// The advanced searches and the academic-record picker of Programas.aspx, signed in as the administrator, refreshed as their
    /// stores ask the page, and Aceptar filling the linked lookup.
    /// </summary>
    [Collection("Sitio")]
    public class W2_BusquedasAcademicas
    {
        /// <summary>
        /// Builds the store refresh for control_stoResultados with the first page of ten and
        /// appends any extra parameters. It posts with no previous page, so no hidden fields are
        /// sent.
        /// </summary>
        private static string Recargar(string control, NameValueCollection parametros = null)
        {
            var campos = new NameValueCollection
            {
                { "__ExtNetStore", control + "_stoResultados" },
                { "start", "0" },
                { "limit", "10" }
            };
            if (parametros != null)
            {
                campos.Add(parametros);
            }
            var navegador = new Navegador();
            navegador.IniciarSesion();
            return navegador.Post("Programas.aspx", null, campos);
        }

        [Fact]
        public void LasBusquedasDevuelvenLosRegistrosSembradosConSuTotal()
        {
            // StartsWith on "{\"total\":N," holds only while total is the first key of the answer.
            Assert.StartsWith("{\"total\":3,", Recargar("bavComponente"));
            Assert.Contains("\"Codigo\":\"COE002\"", Recargar("bavComponentes"));
            // Filtering the components by the level with code PRE01 finds none.
            Assert.StartsWith("{\"total\":0,", Recargar("bavComponentes", new NameValueCollection
            {
                { "NivelAcademico", W3_FichaPersona.Consultar("SELECT nac_id FROM tsga_nivel_academico WHERE nac_codigo = @p", "PRE01").ToString() }
            }));
            // With the modality A distancia, COE002 appears and COE001 does not.
            string distancia = Recargar("bavModalidades", new NameValueCollection
            {
                { "Tipo", W3_FichaPersona.Consultar("SELECT mod_id FROM tsga_modalidad WHERE mod_nombre = @p", "A distancia").ToString() }
            });
            Assert.Contains("\"Codigo\":\"COE002\"", distancia);
            Assert.DoesNotContain("\"Codigo\":\"COE001\"", distancia);
            Assert.Contains("\"Codigo\":\"COE003\"", Recargar("bavSistemaEstudio"));
            string ofertados = Recargar("bavCoeOfertados");
            Assert.StartsWith("{\"total\":1,", ofertados);
            Assert.Contains("\"Etiqueta\":\"Oferta regular\"", ofertados);

            // Codigo PROG with the other filters empty lists two programs, and the approval date
            // comes back as an ISO date-time with no offset.
            string programas = Recargar("bavPrograma", new NameValueCollection
            {
                { "UnidadAcademica", "" }, { "NivelAcademico", "" }, { "Modalidad", "" }, { "Codigo", "PROG" }, { "Nombre", "" }
            });
            Assert.StartsWith("{\"total\":2,", programas);
            Assert.Contains("\"FechaAprobacion\":\"2020-03-01T00:00:00\"", programas);

            string aulas = Recargar("bavAula");
            Assert.StartsWith("{\"total\":2,", aulas);
            Assert.Contains("\"AulaNumero\":1", aulas);
        }

        [Fact]
        public void AceptarLlenaElBuscadorEnlazadoYElRegistroAcademicoListaLasEntradas()
        {
            var navegador = new Navegador();
            navegador.IniciarSesion();
            string pagina = navegador.Get("Programas.aspx");
            string respuesta = navegador.Post("Programas.aspx", pagina, new NameValueCollection
            {
                { "Values", "[{\"Id\":\"1\",\"Codigo\":\"COE001\",\"Nombre\":\"Programación I\"}]" },
                { "__ExtNetEvent", "bavComponente_btnAceptar:Click" }
            });
            // Aceptar copies the code of the sent row into the component lookup.
            Assert.Contains("\"bcoComponente_txfCodigo\":\"COE001\"", respuesta);

            // The picker's store sends what the page's student and program lookups hold once found.
            string estudiante = navegador.Post("Programas.aspx", pagina, new NameValueCollection
            {
                { "__ExtNetEvent", "besEstudiante_btnBuscar:Click" },
                { "TipoIdentificacionId", W1_BuscadoresPersona.Opcion(pagina, "besEstudiante_cbbIdentificacionTipos", "C&#233;dula") },
                { "Identificacion", "1710034065" }
            });
            string programa = navegador.Post("Programas.aspx", pagina, new NameValueCollection
            {
                { "__ExtNetEvent", "bprPrograma_btnBuscar:Click" }, { "Codigo", "PROG001" }
            });
            // The filter ids are the hidden identifiers the two lookups returned, so the picker
            // lists the entries of that student in that program.
            string entradas = Recargar("braRegistro", new NameValueCollection
            {
                { "EnteId", (string)JObject.Parse(estudiante)["values"]["besEstudiante_hddIdentificador"] },
                { "ProgramaAcademicoId", (string)JObject.Parse(programa)["values"]["bprPrograma_hddIdentificador"] }
            });
            Assert.StartsWith("{\"total\":2,", entradas);
            Assert.Contains("\"ComponenteEducativoNombre\":\"Programación I\"", entradas);
        }
    }
}
