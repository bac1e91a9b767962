/*
 * Registers the ILOG rule engine service as what StructureMap hands out whenever code asks for an
 * IRuleEngineService.
 */
using StructureMap;

using Nortebex.Syllabus.Infrastructure.BusinessRules;
using Nortebex.Syllabus.Infrastructure.BusinessRules.Ilog;

namespace Nortebex.Syllabus.DependencyResolution
{
    public class InfrastructureRegistry : Registry
    {
        public InfrastructureRegistry ()
        {
            For<IRuleEngineService>().Use<ILOGRuleEngineService>();
        }
    }
}
