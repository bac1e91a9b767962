/*
 * Checks how the container's IManejadorExcepciones maps exceptions to results. A
 * DataPortalException from fetching RaizDePrueba becomes a concurrency warning and is logged by
 * ELMAH first. A SecurityException becomes a security warning, and an InvalidOperationException
 * becomes a generic error.
 */
using System.Linq;
using System.Security;
using Csla;
using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    [Collection("Programa")]
    public class F2_Excepciones
    {
        [Fact]
        public void UnErrorDeConcurrenciaEnElPortalSeMuestraComoAdvertencia()
        {
            // Fetching RaizDePrueba with criteria 7 fails inside the data portal, and the portal
            // wraps that failure in DataPortalException.
            var ex = Assert.Throws<DataPortalException>(() => DataPortal.Fetch<RaizDePrueba>(new SingleCriteria<RaizDePrueba, int>(7)));

            var manejador = ServiceLocator.Current.GetInstance<IManejadorExcepciones>();
            HandleExceptionResult resultado = manejador.HandleException(ex);

            Assert.Equal(TypeResult.Warning, resultado.TypeResult);
            Assert.Equal(Framework.Recursos.ErrorDeConcurrencia, resultado.Message);
            Assert.StartsWith("El registro fue modificado", resultado.Message);
            // The error log filter ran first and kept the error.
            Assert.Same(ex, Elmah.ErrorLog.GetDefault(null).GetErrors().First().Exception);
        }

        [Fact]
        public void SeguridadYErroresDesconocidosTienenSusMensajes()
        {
            var manejador = ServiceLocator.Current.GetInstance<IManejadorExcepciones>();

            var seguridad = manejador.HandleException(new SecurityException("sin permiso"));
            Assert.Equal(TypeResult.Warning, seguridad.TypeResult);
            Assert.Equal(Framework.Recursos.ErrorSeguridad, seguridad.Message);

            var desconocido = manejador.HandleException(new System.InvalidOperationException("x"));
            Assert.Equal(TypeResult.Error, desconocido.TypeResult);
            Assert.Equal(Framework.Recursos.ErrorGenerico, desconocido.Message);
        }
    }
}
