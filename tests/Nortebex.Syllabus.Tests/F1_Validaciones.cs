/*
 * Checks the framework's validation attributes. A FuncionalidadCriteria's broken rules come from
 * the attributes on its properties. The cédula attribute tests the check digit and the length. The
 * four person-name attributes reject a digit within a time bound. xVal turns the criterion's rules
 * into client-side script that uses the same custom rule functions.
 */
using System.Diagnostics;
using System.Linq;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Core;
using Nortebex.Syllabus.Framework.Validations;
using Nortebex.Syllabus.Nucleo.BL;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    [Collection("Programa")]
    public class F1_Validaciones
    {
        [Fact]
        public void LosAtributosDeUnCriterioSonSusReglas()
        {
            var criterio = FuncionalidadCriteria.New();

            Assert.False(criterio.IsValid);
            Assert.Contains(Framework.Recursos.ValidacionIdentificador.Replace("{0}", "SistemaId"), criterio.BrokenRulesCollection);

            criterio.SistemaId = 4;
            Assert.True(criterio.IsValid);

            // -1 breaks a rule while null passes, so the value may be left empty.
            criterio.ModuloId = -1;
            Assert.False(criterio.IsValid);
            criterio.ModuloId = null;
            Assert.True(criterio.IsValid);
        }

        [Fact]
        public void LaCedulaSeCompruebaConSuDigitoVerificador()
        {
            var cedula = new CedulaAttribute();

            Assert.True(cedula.IsValid("1710034065"));
            Assert.False(cedula.IsValid("1710034066"));
            Assert.False(cedula.IsValid("171003406"));
        }

        [Fact]
        public void UnNombreConUnCaracterNoPermitidoSeRechazaSinDemora()
        {
            // The string is 24 letters followed by one digit, so the bad character is found only
            // at the end. The 2000 ms bound over all four checks guards against slow rejection of
            // such input.
            string nombre = new string('A', 24) + "1";
            Stopwatch reloj = Stopwatch.StartNew();

            Assert.False(new PrimerNombrePersonaAttribute().IsValid(nombre));
            Assert.False(new SegundoNombrePersonaAttribute().IsValid(nombre));
            Assert.False(new PrimerApellidoPersonaAttribute().IsValid(nombre));
            Assert.False(new SegundoApellidoPersonaAttribute().IsValid(nombre));
            Assert.True(reloj.ElapsedMilliseconds < 2000);
            Assert.True(new SegundoApellidoPersonaAttribute().IsValid("DE LA CRUZ"));
        }

        [Fact]
        public void LasReglasSeEnvianAlClienteComoScript()
        {
            string script = new xVal.Html.ValidationInfo(xVal.ActiveRuleProviders.GetRulesForType(typeof(FuncionalidadCriteria)), "criterio").ToString();

            Assert.Contains("criterio.SistemaId", script);
            Assert.Contains(new RequeridoAttribute().ToCustomRule().JavaScriptFunction, script);
        }
    }
}
