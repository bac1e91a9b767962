using System.IO;
using System.IO.Compression;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// ReglasSharePoint.aspx: the rule document comes from the document library (the SharePoint
    /// stand-in started with the site), and saving puts the changed document back there; the
    /// page's texts go through the ResUpper and ResLower expressions.
    /// </summary>
    [Collection("Sitio")]
    public class W8_ReglasSharePoint
    {
        [Fact]
        public void LaReglaSeLeeDeLaBibliotecaYVuelveAElla()
        {
            string documento = Path.Combine(Sitio.Raiz(), "Nortebex.Syllabus.ControlesGenerales.Web", "App_Data", "SharePoint", "syllabus", "Reglas", "reconocimiento.docx");
            byte[] original = File.ReadAllBytes(documento);
            try
            {
                var navegador = new Navegador();
                navegador.IniciarSesion();
                string pagina = navegador.Get("ReglasSharePoint.aspx");
                Assert.Contains("<h1>ADMINISTRACIÓN REGLA NEGOCI</h1>", pagina);
                Assert.Contains(">guardar</span>", pagina);
                Assert.Contains("the fin of", pagina);

                string texto = "if the modalidad of reconocimiento is 1 then set the fin of salida to 2012-09-30;";
                Assert.Contains("save successful", E1_EditorReglas.Guardar(navegador, "ReglasSharePoint.aspx", pagina, "3d4c5b6a-7e8f-4a1b-9c2d-1e2f3a4b5c44", "if the modalidad of reconocimiento is 1 then set the fin of salida to 2012-08-31;"));
                // A second save of the session puts the document back again.
                Assert.Contains("save successful", E1_EditorReglas.Guardar(navegador, "ReglasSharePoint.aspx", pagina, "3d4c5b6a-7e8f-4a1b-9c2d-1e2f3a4b5c44", texto));
                using (ZipArchive paquete = ZipFile.OpenRead(documento))
                using (var lector = new StreamReader(paquete.GetEntry("customXml/ilogRules.xml").Open()))
                {
                    Assert.Contains(texto, lector.ReadToEnd());
                }
            }
            finally
            {
                File.WriteAllBytes(documento, original);
            }
        }
    }
}
