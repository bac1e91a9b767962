/*
 * Binds six parameterization and enrollment interfaces to their concrete classes. None is marked
 * Singleton, so under StructureMap's default lifecycle a new object is built for each resolution
 * instead of one being shared, unlike the expression solver.
 */
using StructureMap;
using Nortebex.Syllabus.Infrastructure.Parameterization;
using Nortebex.Syllabus.Infrastructure.Bom.Parameterization;
using Nortebex.Syllabus.Infrastructure.Bom;

namespace Nortebex.Syllabus.DependencyResolution
{
    public class ParameterizationRegistry : Registry
    {
        public ParameterizationRegistry()
        {
            For<IParametrizacionServicio>().
                Use<DbParametrizacionServicio>();

            For<IVariacionPrimeraMatricula>().
                Use<VariacionPrimeraMatricula>();

            For<ISolicitudMatricula>().
                Use<SolicitudMatricula>();

            For<IComponenteEducativo>().
               Use<ComponenteEducativo>();

            For<IHorario>().
               Use<Horario>();

            For<IActividadSolicitudMatriculaCreditosComponMatricula>().
               Use<ActividadSolicitudMatriculaCreCompMax>();


        }
    }
}
