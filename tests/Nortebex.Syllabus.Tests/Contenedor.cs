using Nortebex.Syllabus.DependencyResolution;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    /// <summary>
    /// Starts the program's container once, as the web application's start module does, so that
    /// the service locator serves what the code resolves.
    /// </summary>
    public class Contenedor
    {
        public Contenedor()
        {
            DependencyRegistrar.EnsureDependenciesRegistered();
        }
    }

    [CollectionDefinition("Programa")]
    public class ColeccionPrograma : ICollectionFixture<Contenedor>
    {
    }
}
