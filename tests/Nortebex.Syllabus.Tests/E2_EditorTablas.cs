using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// The decision table of Reglas.aspx: its zones come from the editor's handler; a cell changed
    /// through the handler (and a row inserted and undone) is saved by the page's callback into
    /// the document.
    /// </summary>
    [Collection("Sitio")]
    public class E2_EditorTablas
    {
        private static string Pedido(string comando, string argumento, string seleccion, string tabla, string sesion)
        {
            return "{\"commandType\":\"" + comando + "\",\"commandArgument\":\"" + argumento + "\",\"currentSelection\":\"" + seleccion
                + "\",\"guid\":\"" + tabla + "\",\"sessionGuid\":\"" + sesion + "\"}";
        }

        /// <summary>Posts a request as the editor's ASP.NET callback of the page.</summary>
        private static string Devolver(Navegador navegador, string pagina, string pedido)
        {
            return navegador.Post("Reglas.aspx", pagina, new NameValueCollection { { "__CALLBACKID", "dteTabla" }, { "__CALLBACKPARAM", pedido } });
        }

        [Fact]
        public void UnValorCambiadoYGuardadoQuedaEnElDocumento()
        {
            string documento = Path.Combine(Sitio.Raiz(), "Nortebex.Syllabus.ControlesGenerales.Web", "App_Data", "Reglas", "tabla.xml");
            byte[] original = File.ReadAllBytes(documento);
            try
            {
                var navegador = new Navegador();
                navegador.IniciarSesion();
                string pagina = navegador.Get("Reglas.aspx");
                string tabla = Regex.Match(pagina, "ArtifactGuid%ILR_DT_DQ%%ILR_DT_2P%%ILR_DT_DQ%%ILR_DT_ACO%([-0-9a-f]+)").Groups[1].Value;
                string sesion = Regex.Match(pagina, "SessionGuid%ILR_DT_DQ%%ILR_DT_2P%%ILR_DT_DQ%%ILR_DT_ACO%([-0-9a-f]+)").Groups[1].Value;

                // The table's zones, as the page's loader asks for them, hold the document's cells.
                WebClient cliente = E1_EditorReglas.Cliente(navegador);
                cliente.Headers[HttpRequestHeader.ContentType] = "text/plain; charset=utf-8";
                Assert.Contains("2012-03-01", cliente.UploadString(Sitio.Direccion("IlogDTEditorHandler.ashx"), Pedido("InitInfo", "", "-1", tabla, sesion)));
                // A plain postback of the page draws the table again.
                Assert.Contains("ArtifactGuid%ILR_DT_DQ%%ILR_DT_2P%%ILR_DT_DQ%%ILR_DT_ACO%" + tabla, navegador.Post("Reglas.aspx", pagina, new NameValueCollection()));

                // The second row's action cell (row 1, column 1 across the grid), as the client sends it.
                cliente.Headers[HttpRequestHeader.ContentType] = "text/plain; charset=utf-8";
                string respuesta = cliente.UploadString(Sitio.Direccion("IlogDTEditorHandler.ashx"), Pedido("ChangeValue", "2012-05-01", "176_1_1", tabla, sesion));
                Assert.Contains("\"DisplayText\":\"2012-05-01\"", respuesta);

                // A row inserted from the context menu (a page callback), then undone through the handler.
                Assert.Contains("\"176_2_1_-1\"", Devolver(navegador, pagina, Pedido("ContextMenuClick", "AddRowAfter", "176_1_1", tabla, sesion)));
                cliente.Headers[HttpRequestHeader.ContentType] = "text/plain; charset=utf-8";
                Assert.DoesNotContain("176_2_", cliente.UploadString(Sitio.Direccion("IlogDTEditorHandler.ashx"), Pedido("Undo", "", "-1", tabla, sesion)));

                Assert.Contains("Tabla de decisión guardada.", Devolver(navegador, pagina, Pedido("Save", "", "-1", tabla, sesion)));
                string guardado = File.ReadAllText(documento);
                Assert.Contains("<Param>2012-05-01</Param>", guardado);
                Assert.Equal(2, Regex.Matches(guardado, "<Row>").Count);
            }
            finally
            {
                File.WriteAllBytes(documento, original);
            }
        }
    }
}
