/*
 * Checks the enrolment screen two ways: the UI helpers in-process and Matricula.aspx over HTTP.
 * The grid and progress tests build potentials and credit groups by hand, run
 * ManejadorUISolicitudMatricula against fresh Ext.Net stores, and read back the computed positions
 * and each store's DataSource list. The page test signs in, reads the seeded request, then posts a
 * direct event from that same response to get one parallel's schedule. The session test attaches
 * an in-process session to a hand-built HttpContext so that handlers for two windows can be
 * compared, and clears the context at its end.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.SessionState;
using Ext.Net;
using Nortebex.Syllabus.ControlesGenerales.Web;
using Nortebex.Syllabus.Matricula.BL;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// The enrolment screen's helpers: the curriculum grid laid out from a potential, the credit
    /// progress with its total row, and on Matricula.aspx the seeded request's approved credits,
    /// mandatory components and the schedule tree of a parallel.
    /// </summary>
    [Collection("Sitio")]
    public class W5_Matricula
    {
        /// <summary>
        /// Builds a component the student can take, shown at its own level and placed in credit
        /// group grupo.
        /// </summary>
        private static PotencialMallaMatriculacionComponente Componente(int id, int nivel, int grupo, string nombre, int creditos)
        {
            return new PotencialMallaMatriculacionComponente(id, nivel)
            {
                NivelVisualizacion = nivel,
                Nombre = nombre,
                NumeroCreditos = creditos,
                VariacionGrupoSistemaEstudioId = grupo,
                PuedeTomarEstudiante = true
            };
        }

        [Fact]
        public void LaMallaSeArmaPorNivelesYGruposConSusColumnas()
        {
            Sitio.EnDominioPropio(ArmarMalla);
        }

        private static void ArmarMalla()
        {
            var potencial = new PotencialMallaMatriculacion();
            potencial.Niveles.Add(new PotencialMallaMatriculacionNiveles { Id = 1, NombreRomano = "I" });
            potencial.Niveles.Add(new PotencialMallaMatriculacionNiveles { Id = 2, NombreRomano = "II" });
            potencial.DistribucionCreditos.Add(new PotencialMallaMatriculacionGrupos { Id = 10, Nombre = "Básica" });
            potencial.DistribucionCreditos.Add(new PotencialMallaMatriculacionGrupos { Id = 20, Nombre = "Optativas", Agrupado = true });
            // Programación is added before Álgebra, so the columns checked below follow the name,
            // not the order of insertion.
            var algebra = Componente(2, 1, 10, "Álgebra", 3);
            var programacion = Componente(1, 1, 10, "Programación", 4);
            var calculo = Componente(3, 2, 10, "Cálculo", 5);
            var arte = Componente(4, 2, 20, "Arte", 2);
            // Arte sits in group 20, which is also Agrupado, so it gets no cell of its own: its
            // Column and Row stay 0 and the group takes column_1.
            arte.Agrupado = true;
            potencial.Componentes.AddRange(new[] { programacion, algebra, calculo, arte });
            var grilla = new GridPanel();
            var malla = new Store();

            // Of the three stores passed, only the last, malla, is read by this test.
            ManejadorUISolicitudMatricula.Cargar(new CargaPotencialParams(grilla, potencial, "Matricula"), new Store(), new Store(), malla);

            // The grouped distribution takes column_1; each level's components follow by name.
            Assert.Equal(new[] { "Nivel", "NivelNombre", "column_1", "column_2", "column_3" }, grilla.ColumnModel.Columns.Select(c => c.DataIndex));
            // The grouped distribution at index 1 takes column 1 and counts its one offered
            // component, Arte.
            Assert.Equal(1, potencial.DistribucionCreditos[1].ColumnGroup);
            Assert.Equal(1, potencial.DistribucionCreditos[1].NroComponentesOfertados);
            Assert.Equal(new[] { 2, 3, 2, 0 }, new[] { algebra.Column, programacion.Column, calculo.Column, arte.Column });
            Assert.Equal(new[] { 1, 1, 2, 0 }, new[] { algebra.Row, programacion.Row, calculo.Row, arte.Row });
            var filas = (List<StoreMallaDTO>)malla.DataSource;
            Assert.Equal(new[] { "I", "II" }, filas.Select(f => f.NivelNombre));
            Assert.Equal(new[] { 7, 7 }, filas.Select(f => f.Total));
        }

        [Fact]
        public void ElAvanceSumaSusGruposEnUnaFilaDeTotalAlFinal()
        {
            Sitio.EnDominioPropio(SumarAvance);
        }

        private static void SumarAvance()
        {
            // The groups are listed in the reverse of the order the store ends up with.
            var grupos = new List<PotencialMallaMatriculacionGrupos>
            {
                new PotencialMallaMatriculacionGrupos { Id = 2, Nombre = "Profesional", CreditosAcademico = 30, Aprobados = 10, Pendiente = 20 },
                new PotencialMallaMatriculacionGrupos { Id = 1, Nombre = "Básica", CreditosAcademico = 20, Aprobados = 20, Pendiente = 0 }
            };
            var avance = new Store();

            ManejadorUISolicitudMatricula.EstablecerAvanceGrupoCreditor(grupos, avance);

            var filas = (List<PotencialMallaMatriculacionGrupos>)avance.DataSource;
            Assert.Equal(new[] { "Básica", "Profesional", "Total" }, filas.Select(f => f.Nombre));
            PotencialMallaMatriculacionGrupos total = filas.Last();
            Assert.True(total.EsTotal);
            // The total row sums the two groups: 30 + 20 = 50, 10 + 20 = 30 and 20 + 0 = 20.
            Assert.Equal(new[] { 50, 30, 20 }, new[] { total.CreditosAcademico, total.Aprobados, total.Pendiente });
            // The caller's list keeps its two items, so the total row goes only into the list
            // handed to the store.
            Assert.Equal(2, grupos.Count);
        }

        [Fact]
        public void LaPaginaMuestraLaMallaElAvanceYLosObligatoriosYElEventoDelParaleloSuArbolDeHorarios()
        {
            var navegador = new Navegador();
            navegador.IniciarSesion();

            string respuesta = navegador.Get("Matricula.aspx?id=1");
            string pagina = WebUtility.HtmlDecode(respuesta);
            Assert.Contains("<th data-index=\"column_1\">", pagina);
            Assert.Contains("<td>COE001</td>", pagina);
            Assert.DoesNotContain("COE002", pagina);
            Assert.Contains("data-command=\"Matricular\" disabled=\"disabled\"", pagina);
            // COE001 (4 credits) and COE003 (5), approved in PROG001, are all of its unit's credits.
            Assert.Contains("<td>Facultad de Ingeniería</td><td>100</td><td>9</td><td>0</td>", pagina);
            Assert.Contains("<td>Total</td><td>100</td><td>9</td><td>0</td>", pagina);
            string obligatorios = pagina.Substring(pagina.IndexOf("id=\"grdComponentesObligatorios\""));
            Assert.Contains("<td>Matemática básica</td>", obligatorios);
            Assert.DoesNotContain("Programación I", obligatorios);

            // The event is posted against the page as served, not the decoded copy;
            // potencialComponenteId takes the form 1_1.
            string horario = navegador.Post("Matricula.aspx", respuesta, new NameValueCollection
            {
                { "__ExtNetEvent", "btnHorario:Click" }, { "paraleloId", "1" }, { "potencialComponenteId", "1_1" }
            });
            Assert.Contains("\"success\":true", horario);
            Assert.Contains("Parte: Teoría", horario);
            // The schedule rows arrive as JSON inside a JSON string, so their quotes are escaped.
            Assert.Contains("\\\"DiaNombre\\\":\\\"Lunes\\\",\\\"AulaNombre\\\":\\\"AULA 101\\\"", horario);
            Assert.Contains("Parte: Práctica", horario);
        }

        [Fact]
        public void ElEstadoDeCadaVentanaQuedaEnLaSesionHastaSuReset()
        {
            Sitio.EnDominioPropio(GuardarYLimpiar);
        }

        private static void GuardarYLimpiar()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null));
            // The session lives in memory, with a 20-minute timeout and cookie mode, and is new
            // for this test.
            SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, new HttpSessionStateContainer("s",
                new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies,
                SessionStateMode.InProc, false));
            var nueva = new ManejadorSessionSolicitudMatricula(VentanaConsumo.VentanaNuevaSolicitud);
            var listado = new ManejadorSessionSolicitudMatricula(VentanaConsumo.VentanaListadoSolictud);

            nueva.setSession(ManejadorSessionSolicitudMatricula.NombreSession.Matricula, "A");
            listado.setSession(ManejadorSessionSolicitudMatricula.NombreSession.Matricula, "B");
            // A fresh handler for the same window reads "A", so the value is kept in the session
            // under its window, not in the handler instance.
            Assert.Equal("A", new ManejadorSessionSolicitudMatricula(VentanaConsumo.VentanaNuevaSolicitud).getSession(ManejadorSessionSolicitudMatricula.NombreSession.Matricula));
            nueva.Reset();
            Assert.Null(nueva.getSession(ManejadorSessionSolicitudMatricula.NombreSession.Matricula));
            // Reset clears only its own window's entry; the listing window's "B" survives.
            Assert.Equal("B", listado.getSession(ManejadorSessionSolicitudMatricula.NombreSession.Matricula));
            // Cleared so that later code in the same domain does not see this hand-built context.
            HttpContext.Current = null;
        }
    }
}
