/*
 * Runs expressions over an ExpressionParameterCollection, where each record holds its own
 * parameters and gets its own Result. The registered SpringNetExpressionSolver evaluates each
 * record. FleeExpressionSolver raises separate exceptions for bad syntax, unknown names and a
 * collection with no records.
 */
using CommonServiceLocator;
using Nortebex.Syllabus.Infrastructure.ExpressionSolver;
using Nortebex.Syllabus.Infrastructure.ExpressionSolver.Impl;
using Nortebex.Syllabus.Recursos.BL;
using Xunit;

namespace Nortebex.Syllabus.Tests
{
    [Collection("Programa")]
    public class F6_Expresiones
    {
        [Fact]
        public void ElSolucionadorRegistradoEvaluaCadaFila()
        {
            var solucionador = ServiceLocator.Current.GetInstance<IExpressionSolver>();
            var valores = new ExpressionParameterCollection();
            valores.AddRecord("uno").AddParameter("a", 1);
            valores.OnRecord("uno").AddParameter("b", 2);
            valores.AddRecord("dos").AddParameter("a", 4);
            valores.OnRecord("dos").AddParameter("b", 3);

            // Multiplication binds first: record uno gives 1 + 2*2 = 5 and dos gives 4 + 3*2 = 10.
            // The collection is passed by ref and the results are read back from it.
            solucionador.Execute("#a + #b * 2", ref valores);

            Assert.IsType<SpringNetExpressionSolver>(solucionador);
            Assert.Equal(5d, valores.OnRecord("uno").Result);
            Assert.Equal(10d, valores.OnRecord("dos").Result);
        }

        [Fact]
        public void FleeSeparaErroresDeSintaxisNombresYDatos()
        {
            var solucionador = new FleeExpressionSolver();
            var valores = new ExpressionParameterCollection();
            valores.AddRecord("r").AddParameter("a", 3);

            Assert.Throws<InvalidExpressionException>(() => solucionador.Execute("a +", ref valores));
            Assert.Throws<WrongNumberOfParametersException>(() => solucionador.Execute("a + c", ref valores));
            solucionador.Execute("if(a > 2, a * 10, 0)", ref valores);
            Assert.Equal(30d, valores.OnRecord("r").Result);

            var vacio = new ExpressionParameterCollection();
            // With no records there is nothing to evaluate, so NoDataException carries the
            // resource message NoExistenDatosExpresion.
            var sinDatos = Assert.Throws<NoDataException>(() => solucionador.Execute("a", ref vacio));
            Assert.Equal(Mensajes.NoExistenDatosExpresion, sinDatos.FriendlyMessage);
            Assert.False(string.IsNullOrEmpty(sinDatos.FriendlyMessage));
        }
    }
}
