/*
 * Maps IExpressionSolver to SpringNetExpressionSolver as a singleton, so every resolution from the
 * container shares one solver instance.
 */
using StructureMap;
using Nortebex.Syllabus.Infrastructure.ExpressionSolver;
using Nortebex.Syllabus.Infrastructure.ExpressionSolver.Impl;

namespace Nortebex.Syllabus.DependencyResolution
{
    public class ExpressionSolverRegistry : Registry
    {
        public ExpressionSolverRegistry()
        {
            For<IExpressionSolver>().
                Singleton().
                Use<SpringNetExpressionSolver>();
        }
    }
}
