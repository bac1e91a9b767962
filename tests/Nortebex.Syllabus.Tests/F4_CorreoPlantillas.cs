/*
 * Renders the Notificacion template with an anonymous model and compares the exact HTML. It then
 * starts a loopback listener on port 25 and answers one SMTP session on a background task with
 * Recibir while EmailDelivery sends the rendered message. Finally it checks the recipient, subject
 * and body in what the client sent. The listener is stopped in finally, so the port is freed even
 * when an assertion fails.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// Templated e-mail: the container's template repository and engine render the notification
    /// template for a plain model, and EmailDelivery hands the message to the SMTP server of the
    /// host it is given (here a listener on this machine's port 25).
    /// </summary>
    [Collection("Programa")]
    public class F4_CorreoPlantillas
    {
        /// <summary>Answers one SMTP session and returns what the client sent.</summary>
        private static string Recibir(TcpListener escucha)
        {
            var recibido = new StringBuilder();
            using (TcpClient cliente = escucha.AcceptTcpClient())
            using (var lector = new StreamReader(cliente.GetStream(), Encoding.ASCII))
            using (var escritor = new StreamWriter(cliente.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
            {
                // The greeting must come first, because an SMTP client waits for the 220 reply
                // before sending its first command.
                escritor.WriteLine("220 localhost");
                string linea;
                // datos is true between DATA and the lone dot line, and message lines in that span
                // get no reply. Outside that span, every command other than DATA and QUIT is
                // answered 250 OK.
                bool datos = false;
                while ((linea = lector.ReadLine()) != null)
                {
                    recibido.AppendLine(linea);
                    if (datos)
                    {
                        // Under SMTP, a line holding a single dot ends the message body, after
                        // which the server confirms with 250.
                        if (linea == ".")
                        {
                            datos = false;
                            escritor.WriteLine("250 OK");
                        }
                    }
                    else if (linea.StartsWith("DATA"))
                    {
                        datos = true;
                        escritor.WriteLine("354 Fin con <CRLF>.<CRLF>");
                    }
                    else if (linea.StartsWith("QUIT"))
                    {
                        escritor.WriteLine("221 Adios");
                        break;
                    }
                    else
                    {
                        escritor.WriteLine("250 OK");
                    }
                }
            }
            return recibido.ToString();
        }

        [Fact]
        public void LaPlantillaSeProcesaYElCorreoLlegaAlServidor()
        {
            string plantilla = ServiceLocator.Current.GetInstance<IRepositoryTemplates>().GetContentTemplate("Notificacion");
            string mensaje = ServiceLocator.Current.GetInstance<ITemplateEngine>().Process(plantilla, new { Nombre = "Juan Carlos", Mensaje = "Su solicitud fue registrada." });
            Assert.Equal("<p>Estimado(a) Juan Carlos:</p>\n<p>Su solicitud fue registrada.</p>\n<p>Nortebex Syllabus</p>\n", mensaje);

            var escucha = new TcpListener(IPAddress.Loopback, 25);
            escucha.Start();
            try
            {
                // Recibir blocks on AcceptTcpClient, so it runs on another task while SendMessage
                // connects from this thread. Reading sesion.Result then waits until the client
                // sends QUIT or closes the connection.
                Task<string> sesion = Task.Run(() => Recibir(escucha));
                Assert.True(new EmailDelivery().SendMessage("syllabus@nortebex.example", "estudiante@nortebex.example", "Solicitud registrada", mensaje, "127.0.0.1"));
                string recibido = sesion.Result;
                Assert.Contains("RCPT TO:<estudiante@nortebex.example>", recibido);
                Assert.Contains("Subject: Solicitud registrada", recibido);
                Assert.Contains("Estimado(a) Juan Carlos", recibido);
            }
            finally
            {
                escucha.Stop();
            }
        }
    }
}
