using Newtonsoft.Json.Linq;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// The requirements picker (wccRequisitos) on Ambitos.aspx: its store refresh lists the
    /// requirements of its service.
    /// </summary>
    [Collection("Sitio")]
    public class W2_Requisitos
    {
        [Fact]
        public void ElSelectorListaLosRequisitosDelServicio()
        {
            var navegador = new Navegador();
            navegador.IniciarSesion();
            var respuesta = JObject.Parse(navegador.Get("Ambitos.aspx?__ExtNetStore=wccRequisitos_stoResultados&start=0&limit=10"));
            Assert.Equal(1, (int)respuesta["total"]);
            Assert.Equal("Copia de la cédula", (string)respuesta["data"][0]["Nombre"]);
        }
    }
}
