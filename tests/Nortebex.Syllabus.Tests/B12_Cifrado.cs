/*
 * Checks the CifrarMensajes helpers against the openssl command line tool, which must be on the
 * PATH for the first test. The key and the vector are 16 ASCII bytes each, so the ciphers compared
 * are AES-128. EncriptarSao is expected to match CBC with the vector, as Base64 text.
 * EncriptaMensaje is expected to return raw bytes that match ECB without a vector. The other tests
 * cover empty or null arguments and the naming of storage containers.
 */
using System;
using System.Diagnostics;
using System.Text;
using Nortebex.Syllabus.Nucleo.BL;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// Messages encrypted with a key and vector (checked against openssl on the same key and
    /// input) and the names of the storage containers.
    /// </summary>
    public class B12_Cifrado
    {
        /// <summary>
        /// Sixteen ASCII characters give 16 bytes, which is the key size AES-128 needs.
        /// </summary>
        private static readonly byte[] Clave = Encoding.ASCII.GetBytes("0123456789abcdef");
        private static readonly byte[] Vector = Encoding.ASCII.GetBytes("fedcba9876543210");

        /// <summary>
        /// The text encrypted by openssl with the given cipher, key and vector, in Base64.
        /// </summary>
        private static string OpenSsl(string cifrado, string texto, bool conVector)
        {
            // BitConverter.ToString writes bytes as dash-separated hex ("30-31-32…"). Removing the
            // dashes gives the plain hex that -K and -iv take. -base64 -A prints the Base64 on one
            // line, so after Trim it compares directly with .NET's Base64 string.
            string argumentos = string.Format("enc -{0} -K {1} {2} -base64 -A", cifrado,
                BitConverter.ToString(Clave).Replace("-", ""),
                conVector ? "-iv " + BitConverter.ToString(Vector).Replace("-", "") : "");
            var inicio = new ProcessStartInfo("openssl", argumentos)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using (var proceso = Process.Start(inicio))
            {
                // Write, not WriteLine, so the plaintext is exactly the token with no newline.
                // Closing the input ends it so openssl can finish. All output is read before
                // WaitForExit.
                proceso.StandardInput.Write(texto);
                proceso.StandardInput.Close();
                string salida = proceso.StandardOutput.ReadToEnd().Trim();
                proceso.WaitForExit();
                return salida;
            }
        }

        [Fact]
        public void ElMensajeCifradoEsElDeOpenSslYSeDescifra()
        {
            string token = "jperez|Clave.2026|SYL|2026-12-14";

            string sao = CifrarMensajes.EncriptarSao(token, Clave, Vector);
            byte[] mensaje = CifrarMensajes.EncriptaMensaje(token, Clave, Vector);

            // The CBC form is compared with openssl's Base64 output. The ECB form is raw bytes, so
            // it is Base64-encoded first at 454.
            Assert.Equal(OpenSsl("aes-128-cbc", token, true), sao);
            Assert.Equal(token, CifrarMensajes.DesencriptarSao(sao, Clave, Vector));
            Assert.Equal(OpenSsl("aes-128-ecb", token, false), Convert.ToBase64String(mensaje));
            Assert.Equal(token, CifrarMensajes.DesencriptaMensaje(mensaje, Clave, Vector));
        }

        [Fact]
        public void SinMensajeOClaveNoSeCifra()
        {
            // An empty message, not only a null one, is expected to raise ArgumentNullException.
            // The same goes for an empty byte array at 463.
            Assert.Throws<ArgumentNullException>(() => CifrarMensajes.EncriptarSao("", Clave, Vector));
            Assert.Throws<ArgumentNullException>(() => CifrarMensajes.EncriptaMensaje("x", null, Vector));
            Assert.Throws<ArgumentNullException>(() => CifrarMensajes.DesencriptaMensaje(new byte[0], Clave, Vector));
        }

        [Fact]
        public void ElContenedorSeNombraConSuClaseYUnNombreVacioSeRechaza()
        {
            // The C# literal "\\" is a single backslash, so the expected name is the container
            // class, a backslash, and then the subcontainer name.
            Assert.Equal("SolicitudTramitesArchivos\\25",
                AdministradorContenedores.ObtenerNombreContenedor(EnumeracionContenedores.SolicitudTramitesArchivos, "25"));
            var error = Assert.Throws<Exception>(() =>
                AdministradorContenedores.ObtenerNombreContenedor(EnumeracionContenedores.SolicitudTramites, ""));
            Assert.Equal("Subcontenedor nombre requerido.", error.Message);
        }
    }
}
