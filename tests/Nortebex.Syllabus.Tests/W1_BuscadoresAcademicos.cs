/*
 * Posts the Buscar events of the component and program lookups on Programas.aspx. It checks each
 * answer for the found name and the raised selection event, or for that lookup's not-found
 * message.
 */
using System.Collections.Specialized;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// The component, program and classroom lookups of Programas.aspx, signed in as the administrator, each posted as a browser
    /// posts its Buscar button with the code typed.
    /// </summary>
    [Collection("Sitio")]
    public class W1_BuscadoresAcademicos
    {
        /// <summary>
        /// Each call uses a new browser on the shared session. It first GETs the page so that the
        /// post carries the page's hidden fields, then names the control's button click in
        /// __ExtNetEvent, with the code in the field named by campo.
        /// </summary>
        private static string Buscar(string control, string codigo, string campo = "Codigo")
        {
            var navegador = new Navegador();
            navegador.IniciarSesion();
            string pagina = navegador.Get("Programas.aspx");
            return navegador.Post("Programas.aspx", pagina, new NameValueCollection
            {
                { campo, codigo },
                { "__ExtNetEvent", control + "_btnBuscar:Click" }
            });
        }

        [Fact]
        public void UnComponenteYUnProgramaSeEncuentranPorCodigoYSeSeleccionan()
        {
            string componente = Buscar("bcoComponente", "COE001");
            Assert.Contains("\"bcoComponente_txfNombre\":\"Programación I\"", componente);
            Assert.Contains("bcoComponente.raiseEventSet(", componente);

            string programa = Buscar("bprPrograma", "PROG001");
            Assert.Contains("\"bprPrograma_txfProgramaAcademico\":\"Ingeniería de Sistemas\"", programa);
            Assert.Contains("bprPrograma.raiseEventSet(", programa);
        }

        [Fact]
        public void UnCodigoDesconocidoDaElMensajeDelBuscador()
        {
            // The two lookups answer an unknown code with different messages.
            Assert.Contains("No se encontró el componente educativo.", Buscar("bcoComponente", "COE999"));
            Assert.Contains("No existen resultados para la búsqueda.", Buscar("bprPrograma", "PROG999"));
        }
    }
}
