using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Nortebex.Syllabus.Infrastructure.RuleConverters;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// The rule vocabulary's converters over the local converters service (started with the site):
    /// codes to names and back, the names in the site's rule editor, and the site's log kept.
    /// </summary>
    [Collection("Sitio")]
    public class F12_Convertidores
    {
        [Fact]
        public void UnCodigoPasaASuNombreYVuelveSinDetenerLaBitacoraDelSitio()
        {
            var cultura = CultureInfo.GetCultureInfo("es-EC");
            TypeConverter convertidor = TypeDescriptor.GetConverter(typeof(ModalidadDescriptor));
            var presencial = convertidor.GetStandardValues().Cast<ModalidadDescriptor>()
                .Single(m => convertidor.ConvertToString(null, cultura, m) == "Presencial");
            Assert.Equal(presencial.Codigo, ((ModalidadDescriptor)convertidor.ConvertFrom(null, cultura, "Presencial")).Codigo);
            Assert.Equal(presencial.Codigo.ToString(), convertidor.ConvertToString(null, CultureInfo.InvariantCulture, presencial));
            // The service's client leaves no transaction behind for the thread's next database work.
            Assert.Null(System.Transactions.Transaction.Current);

            // The site's rule editor knows the name through the same converter, and its log goes on.
            string bitacora = Path.Combine(Sitio.Raiz(), "Nortebex.Syllabus.ControlesGenerales.Web", "App_Data", "logs", "syllabus.log");
            var navegador = new Navegador();
            navegador.IniciarSesion();
            navegador.Get("Reglas.aspx");
            long inicio = new FileInfo(bitacora).Length;
            WebClient cliente = E1_EditorReglas.Cliente(navegador);
            cliente.Headers["RequestType"] = "RequestTypeRefreshEditor";
            string respuesta = cliente.UploadString(Sitio.Direccion("IlogRuleEditorHandler.ashx"),
                E1_EditorReglas.Pedido(1, E1_EditorReglas.Regla, "if the modalidad of reconocimiento is Presencial then set the inicio of salida to 2012-01-01;"));
            Assert.Contains("ilog-problemList-NoError", respuesta);
            using (var lector = new StreamReader(new FileStream(bitacora, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                lector.BaseStream.Seek(inicio, SeekOrigin.Begin);
                Assert.Contains("Tiempo del Request " + Sitio.Direccion("IlogRuleEditorHandler.ashx"), lector.ReadToEnd());
            }
        }
    }
}
