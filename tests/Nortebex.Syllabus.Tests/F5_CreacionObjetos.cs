/*
 * Checks that the container's ICreateObject and FastCreateObject can both build a class whose only
 * constructor is private. FastCreateObject also builds a generic PagedList<string>.
 */
using CommonServiceLocator;
using Nortebex.Syllabus.Framework;
using Nortebex.Syllabus.Framework.Csla.Base;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    [Collection("Programa")]
    public class F5_CreacionObjetos
    {
        /// <summary>
        /// The private constructor sets Creado, so a true value shows the constructor really ran.
        /// </summary>
        private class ConConstructorPrivado
        {
            private ConConstructorPrivado()
            {
                Creado = true;
            }

            public bool Creado { get; private set; }
        }

        [Fact]
        public void ElCreadorDelProgramaYElRapidoUsanConstructoresNoPublicos()
        {
            var creador = ServiceLocator.Current.GetInstance<ICreateObject>();
            Assert.True(creador.CreateInstance<ConConstructorPrivado>().Creado);

            var rapido = new FastCreateObject();
            Assert.True(rapido.CreateInstance<ConConstructorPrivado>().Creado);
            Assert.IsType<PagedList<string>>(rapido.CreateInstance<PagedList<string>>());
        }
    }
}
