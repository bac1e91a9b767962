using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// The web application as scripts/start serves it (nginx + fastcgi-mono-server4), asked for a
    /// page and sent a direct event as a browser would.
    /// </summary>
    public class S1_Sitio
    {
        private const string Puerto = "8091";

        private static string Raiz()
        {
            var carpeta = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(carpeta.FullName, "Nortebex.Syllabus.sln")))
            {
                carpeta = carpeta.Parent;
            }
            return carpeta.FullName;
        }

        private static void Script(string nombre)
        {
            var inicio = new ProcessStartInfo("bash", Path.Combine("scripts", nombre))
            {
                WorkingDirectory = Raiz(),
                UseShellExecute = false
            };
            inicio.EnvironmentVariables["SYLLABUS_NO_BUILD"] = "1";
            inicio.EnvironmentVariables["SYLLABUS_HTTP_PORT"] = Puerto;
            inicio.EnvironmentVariables["SYLLABUS_FCGI_PORT"] = "9091";
            using (var proceso = Process.Start(inicio))
            {
                proceso.WaitForExit();
                Assert.Equal(0, proceso.ExitCode);
            }
        }

        [Fact]
        public void LaPaginaSeSirveConSusTextosYElPieAtiendeSusEventos()
        {
            Script("start");
            try
            {
                var cliente = new WebClient { Encoding = Encoding.UTF8 };
                string direccion = "http://127.0.0.1:" + Puerto + "/Default.aspx";
                string pagina = cliente.DownloadString(direccion);

                Assert.Contains("Financiamiento de los estudios actuales", pagina);
                Assert.Contains(">Aceptar</button>", pagina);
                string hoja = Regex.Match(pagina, "<link rel=\"stylesheet\"[^>]*href=\"([^\"]+)\"").Groups[1].Value;
                Assert.StartsWith("/* Tema general", cliente.DownloadString("http://127.0.0.1:" + Puerto + WebUtility.HtmlDecode(hoja)));

                string boton = Regex.Match(pagina, "value=\"(\\w+:Click)\">Aceptar<").Groups[1].Value;
                var formulario = new NameValueCollection
                {
                    { "__VIEWSTATE", Regex.Match(pagina, "id=\"__VIEWSTATE\" value=\"([^\"]*)\"").Groups[1].Value },
                    { "__ExtNetEvent", boton }
                };
                string respuesta = Encoding.UTF8.GetString(cliente.UploadValues(direccion, formulario));
                Assert.Contains("getAbsolutePath(\"/Default.aspx?paso=2\")", respuesta);

                string bitacora = File.ReadAllText(Path.Combine(Raiz(), "011_NortebexSyllabusControlesGeneral", "App_Data", "logs", "syllabus.log"));
                Assert.Contains("Tiempo del Request " + direccion, bitacora);
            }
            finally
            {
                Script("stop");
            }
        }
    }
}
