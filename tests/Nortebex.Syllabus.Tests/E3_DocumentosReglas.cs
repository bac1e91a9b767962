/*
 * Signs in, loads ReglasOffice.aspx and checks that the rule stored in the Word document is shown.
 * It then saves a new rule text through E1_EditorReglas.Guardar and opens the .docx as a zip
 * package to find that text in its customXml/ilogRules.xml part.
 */
using System.IO;
using System.IO.Compression;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// ReglasOffice.aspx: the rule kept in a Word document is shown, and saving puts the new text
    /// into the document's rule part.
    /// </summary>
    [Collection("Sitio")]
    public class E3_DocumentosReglas
    {
        [Fact]
        public void LaReglaDelDocumentoOfficeSeMuestraYSeGuarda()
        {
            string documento = Path.Combine(Sitio.Raiz(), "Nortebex.Syllabus.ControlesGenerales.Web", "App_Data", "Reglas", "reconocimiento.docx");
            // The document's bytes are kept so the finally block can write them back, which
            // restores the shared file for later tests even when an assertion fails.
            byte[] original = File.ReadAllBytes(documento);
            try
            {
                var navegador = new Navegador();
                navegador.IniciarSesion();
                string pagina = navegador.Get("ReglasOffice.aspx");
                Assert.Contains("the fin of", pagina);

                string texto = "if the modalidad of reconocimiento is 1 then set the fin of salida to 2012-07-31;";
                Assert.Contains("save successful", E1_EditorReglas.Guardar(navegador, "ReglasOffice.aspx", pagina, "3d4c5b6a-7e8f-4a1b-9c2d-1e2f3a4b5c44", texto));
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
