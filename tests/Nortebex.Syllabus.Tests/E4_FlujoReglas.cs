using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// The ruleflow of Reglas.aspx drawn by the viewer's handler: a PNG with one box per task.
    /// </summary>
    [Collection("Sitio")]
    public class E4_FlujoReglas
    {
        [Fact]
        public void ElFlujoSeDibujaConSusTareas()
        {
            var navegador = new Navegador();
            navegador.IniciarSesion();
            string pagina = navegador.Get("Reglas.aspx");
            string imagen = WebUtility.HtmlDecode(Regex.Match(pagina, "<img id=\"rfvFlujo\" src=\"/([^\"]+)\"").Groups[1].Value);
            WebClient cliente = E1_EditorReglas.Cliente(navegador);
            byte[] datos = cliente.DownloadData(Sitio.Direccion(imagen));
            Assert.Equal("image/png", cliente.ResponseHeaders[HttpResponseHeader.ContentType]);

            // Along the middle of the first row of tasks, count the runs of the boxes' fill colour.
            int cajas = 0;
            using (var dibujo = new Bitmap(new MemoryStream(datos)))
            {
                bool dentro = false;
                for (int x = 0; x < dibujo.Width; x++)
                {
                    Color color = dibujo.GetPixel(x, 15);
                    bool caja = color.R == Color.LightSteelBlue.R && color.G == Color.LightSteelBlue.G && color.B == Color.LightSteelBlue.B;
                    if (caja && !dentro)
                    {
                        cajas++;
                    }
                    dentro = caja;
                }
            }
            Assert.Equal(2, cajas);
        }
    }
}
