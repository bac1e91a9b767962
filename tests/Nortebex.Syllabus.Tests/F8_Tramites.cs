using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Nortebex.Syllabus.Recursos.Web;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// The attachments of the seeded procedure request on Tramites.aspx: uploaded into its temporary
    /// container within the procedure's limits (a refused file answers its message), applied to the
    /// permanent storage and downloaded.
    /// </summary>
    [Collection("Sitio")]
    public class F8_Tramites
    {
        /// <summary>
        /// Posts the page's form as multipart/form-data with one file, as a browser sends an upload.
        /// </summary>
        private static string EnviarArchivo(Navegador navegador, string anterior, string evento, string nombre, byte[] contenido)
        {
            // A random boundary cannot appear in the form values or the file bytes, so the parts
            // split where they should.
            string limite = "----" + Guid.NewGuid().ToString("N");
            var cuerpo = new MemoryStream();
            var texto = new StringBuilder();
            // The view state of the page served earlier is posted back so the server can restore
            // that page. Every post reuses the same page.
            string estado = Regex.Match(anterior, "id=\"__VIEWSTATE\" value=\"([^\"]*)\"").Groups[1].Value;
            texto.AppendFormat("--{0}\r\nContent-Disposition: form-data; name=\"__VIEWSTATE\"\r\n\r\n{1}\r\n", limite, estado);
            texto.AppendFormat("--{0}\r\nContent-Disposition: form-data; name=\"__ExtNetEvent\"\r\n\r\n{1}\r\n", limite, evento);
            // The declared type is always application/pdf, so a .txt file is refused by its name
            // alone.
            texto.AppendFormat("--{0}\r\nContent-Disposition: form-data; name=\"archivo\"; filename=\"{1}\"\r\nContent-Type: application/pdf\r\n\r\n", limite, nombre);
            byte[] inicio = Encoding.UTF8.GetBytes(texto.ToString());
            // The closing boundary ends in "--", which marks the end of the multipart body.
            byte[] fin = Encoding.UTF8.GetBytes("\r\n--" + limite + "--\r\n");
            cuerpo.Write(inicio, 0, inicio.Length);
            cuerpo.Write(contenido, 0, contenido.Length);
            cuerpo.Write(fin, 0, fin.Length);

            var pedido = (HttpWebRequest)WebRequest.Create(Sitio.Direccion("Tramites.aspx"));
            pedido.Method = "POST";
            pedido.CookieContainer = navegador.Cookies;
            pedido.ContentType = "multipart/form-data; boundary=" + limite;
            using (Stream salida = pedido.GetRequestStream())
            {
                cuerpo.WriteTo(salida);
            }
            using (var respuesta = (HttpWebResponse)pedido.GetResponse())
            using (var lector = new StreamReader(respuesta.GetResponseStream(), Encoding.UTF8))
            {
                // Decoded so that messages with accented letters match even when the page sends
                // them as entities.
                return WebUtility.HtmlDecode(lector.ReadToEnd());
            }
        }

        [Fact]
        public void SeAdjuntaDentroDelLimiteSeAplicaYSeDescarga()
        {
            var navegador = new Navegador();
            navegador.IniciarSesion();
            string nombre = "cedula-" + Guid.NewGuid().ToString("N") + ".pdf";
            // Padded to 40000 bytes, so two copies make 80000.
            byte[] contenido = Encoding.ASCII.GetBytes("copia de la cedula 1710034065".PadRight(40000));
            string pagina = navegador.Get("Tramites.aspx?id=1");
            Assert.Contains("Limite: 3", pagina);
            // The refused file is not counted: two uploads later the page shows "Cargados:2".
            Assert.Contains("El tipo de archivo no está permitido", EnviarArchivo(navegador, pagina, "btnSubir:Click", "nota.txt", contenido));

            // The two fit in the 100 KB only if the first, still in the temporary container, counts once.
            EnviarArchivo(navegador, pagina, "btnSubir:Click", nombre, contenido);
            Assert.Contains("Cargados:2", EnviarArchivo(navegador, pagina, "btnSubir:Click", "copia-" + nombre, contenido));
            // 80000 already attached + 30000 = 110000, which is more than 102400.
            Assert.Contains("El fichero sobrepasa el espacio disponible para adjuntar archivos",
                EnviarArchivo(navegador, pagina, "btnSubir:Click", "anexo.pdf", new byte[30000]));
            // 102401 bytes is one byte over the 102400 that the per-file message names.
            string grande = EnviarArchivo(navegador, pagina, "btnSubir:Click", "grande.pdf", new byte[102401]);
            Assert.Contains(string.Format(Mensajes.FileExcededUploadindSolicitudTramites, "grande.pdf", 102400), grande);

            // Apply posts an empty file part. Only the two accepted files get download links.
            string aplicada = EnviarArchivo(navegador, pagina, "btnAplicar:Click", "", new byte[0]);
            string enlace = "Tramites.aspx?archivo=" + nombre;
            Assert.Contains(enlace, aplicada);
            Assert.Contains("Tramites.aspx?archivo=copia-" + nombre, aplicada);

            var descarga = (HttpWebRequest)WebRequest.Create(Sitio.Direccion(enlace));
            descarga.CookieContainer = navegador.Cookies;
            using (var respuesta = (HttpWebResponse)descarga.GetResponse())
            using (var bytes = new MemoryStream())
            {
                respuesta.GetResponseStream().CopyTo(bytes);
                // Sent as an attachment under its stored name, with the same bytes that were
                // uploaded.
                Assert.Equal("attachment;filename=" + nombre, respuesta.Headers["Content-Disposition"]);
                Assert.Equal(contenido, bytes.ToArray());
            }
        }
    }
}
