/*
 * Resolves the ILOG rule service from the container and runs the seeded FlujoReconocimiento flow
 * on a Reconocimiento for a date. It then checks, through GetRuleSetVersion and RepositorioIlog,
 * which published version is in force on each date.
 */
using System;
using CommonServiceLocator;
using Nortebex.Syllabus.Infrastructure.BusinessRules;
using Nortebex.Syllabus.Infrastructure.BusinessRules.Ilog;
using Nortebex.Syllabus.Infrastructure.Bom.Ilog;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// The ILOG rule service the container gives: the publication of a flow in force on a date
    /// (seeded in the ilog schema) and its rule set run on a recognition.
    /// </summary>
    [Collection("Programa")]
    public class F11_ReglasIlog
    {
        [Fact]
        public void ElFlujoVigenteSeEjecutaSobreLaEntrada()
        {
            var servicio = ServiceLocator.Current.GetInstance<IRuleEngineService>();
            var entrada = new Reconocimiento { ModalidadId = 2, TipoReconocimientoId = 2 };

            // Execute returns named outputs, and the flow puts its result under "salida".
            var salida = (Salida)servicio.Execute("FlujoReconocimiento", new DateTime(2012, 6, 1), entrada)["salida"];

            Assert.Equal(new DateTime(2012, 3, 1), salida.FechaInicio);
            // Before any publication is in force, Execute returns null instead of throwing.
            Assert.Null(servicio.Execute("FlujoReconocimiento", new DateTime(2011, 6, 1), entrada));
        }

        [Fact]
        public void LaVersionVigenteDependeDeLaFechaYSinPublicacionSeRechaza()
        {
            Assert.Equal("1.0", GetRuleSetVersion.Execute("FlujoReconocimiento", new DateTime(2012, 12, 31)));
            Assert.Equal("1.1", new RepositorioIlog().ObtenerVersion("FlujoReconocimiento", new DateTime(2013, 1, 1)));
            Assert.Equal(new DateTime(2013, 1, 1), Infrastructure.BusinessRules.Ilog.RuleSet.GetRuleSet(2).CreationDate);

            // Past the seeded publications, the version lookup throws with this message.
            var error = Assert.ThrowsAny<Exception>(() => GetRuleSetVersion.Execute("FlujoReconocimiento", new DateTime(2015, 1, 1)));
            Assert.Contains("no existe un ruleset vigente", error.ToString());
        }
    }
}
