/*
 * Checks system parameters read with their type, the database date and sequences, and the
 * duplicate-value check, all against the seeded database. An unknown parameter must raise
 * ParametroNoExistenteException with its name in the message.
 */
using System;
using System.Linq;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Nucleo.BL;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// System parameters, date, sequences and duplicate checks, through the business objects down to
    /// the database that scripts/test starts.
    /// </summary>
    [Collection("Programa")]
    public class B3_Parametros
    {
        [Fact]
        public void UnParametroSeLeeConSuTipoYUnoDesconocidoEsUnError()
        {
            Assert.Equal(10, ParametroInfo.GetParametro<int>("TAMAÑO_PAGINA_GRILLA"));
            Assert.False(ParametroInfo.GetParametro<bool>("PERMISOS_ROL_ACTIVO"));
            var error = Assert.Throws<ParametroNoExistenteException>(() => ParametroInfo.GetParametro<int>("NO_EXISTE"));
            Assert.Contains("NO_EXISTE", error.Message);
        }

        [Fact]
        public void LaFechaDelSistemaYLasSecuenciasVienenDeLaBase()
        {
            // The database date must be within five minutes of the test machine's clock, which
            // tolerates small drift between the two.
            Assert.InRange(GetFechaSistemaCmd.Execute(), DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5));
            int primero = GetSecuenciaCmd.Execute("SSGA_AULA");
            // Two calls must give consecutive values; this holds only if nothing else draws from
            // the sequence between them.
            Assert.Equal(primero + 1, GetSecuenciaCmd.Execute("SSGA_AULA"));
        }

        [Fact]
        public void ElCampoDuplicadoSeVerificaSinContarSuPropiaFila()
        {
            // Lowercase "admin" is expected to count as a duplicate of the seeded ADMIN role when
            // no row is excluded (id 0).
            Assert.True(VerificaCampoDuplicadoCmd.Execute("TSEG_ROL", "ROL_ID", "ROL_CODIGO", "admin", 0));
            int admin = UsuarioInfo.GetUsuario("administrador").Roles.Single(r => r.Codigo == "ADMIN").RolId;
            // Excluding the ADMIN role's own id, its code is not a duplicate, so a record can be
            // saved with its unchanged code.
            Assert.False(VerificaCampoDuplicadoCmd.Execute("TSEG_ROL", "ROL_ID", "ROL_CODIGO", "ADMIN", admin));
            Assert.True(ComProcedimientoCmd.Execute("PKG_ADM_PARAMETRO.PRC_OBT_PARAMETRO"));
            Assert.False(ComprobarPaqueteCmd.Execute("PKG_NO_EXISTE"));
        }
    }
}
