/*
 * Defines a sample rule set and checks that RuleEngine finds it in a folder and runs it. ReglaBeca
 * adds one rule that puts a descuento of 0.10 in the output when the input promedio is at least 9,
 * and its attributes give a display name and version 2.1. The test copies this test assembly alone
 * into a new temporary folder, loads it, reads the listed container and rule set, and runs the
 * rule with and without a matching version.
 */
using System;
using System.IO;
using System.Linq;
using Nortebex.Syllabus.Infrastructure.BusinessRules;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// A rule set as a rules library would define it: a 10% discount for a grade of 9 or more.
    /// </summary>
    [RuleSetFriendlyName("Beca por rendimiento")]
    [RuleSetVersion(2, 1)]
    public class ReglaBeca : ReglaBase
    {
        public override void SetRules()
        {
            // The condition reads promedio as a decimal; when it fails, nothing is added and the
            // output stays empty.
            Rules.Add("rendimiento")
                .WithThisConditions(() => InputArguments["promedio"].GetValue<decimal>() >= 9m)
                .ApplyThis(() => OutputArguments.Add("descuento", 0.10m));
        }
    }

    /// <summary>
    /// An abstract base that a rules library exports beside its rule sets.
    /// </summary>
    public abstract class ReglaBase : RuleSet
    {
    }

    public class F10_ReglasCSharp
    {
        [Fact]
        public void ElMotorListaYEjecutaLosConjuntosDeReglasDeUnaCarpeta()
        {
            string carpeta = Path.Combine(Path.GetTempPath(), "reglas-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            string ensamblado = typeof(ReglaBeca).Assembly.Location;
            // Only this assembly is copied, so it is the single container the engine can list.
            File.Copy(ensamblado, Path.Combine(carpeta, Path.GetFileName(ensamblado)));

            var motor = new RuleEngine(carpeta);

            var contenedor = Assert.Single(motor.GetRules());
            // ReglaBase sits in the same assembly but is abstract, and it is not listed as a rule
            // set.
            var regla = Assert.Single(motor.GetRulesByContainer(contenedor.Fullname));
            Assert.Equal("ReglaBeca", regla.FullName);
            Assert.Equal("Beca por rendimiento", regla.Name);
            Assert.Equal("2.1", regla.Version);

            var salida = new RuleArguments();
            // The last two arguments ask for version 2.1, matching RuleSetVersion(2, 1).
            motor.Execute("ReglaBeca", new RuleArguments().Add("promedio", 9.5m), ref salida, new RuleArguments(), 2, 1);
            Assert.Equal(0.10m, salida["descuento"].GetValue<decimal>());

            var sinBeca = new RuleArguments();
            motor.Execute("ReglaBeca", new RuleArguments().Add("promedio", 7m), ref sinBeca, new RuleArguments(), 2, 1);
            Assert.Empty(sinBeca);

            // No version 1.0 of the rule set is loaded, so nothing runs.
            var otraVersion = new RuleArguments();
            motor.Execute("ReglaBeca", new RuleArguments().Add("promedio", 9.5m), ref otraVersion, new RuleArguments());
            Assert.Empty(otraVersion);

            // The constructor rejects a folder that does not exist.
            Assert.Throws<RuleDirectoryNotFoundException>(() => new RuleEngine(Path.Combine(carpeta, "no-existe")));
        }
    }
}
