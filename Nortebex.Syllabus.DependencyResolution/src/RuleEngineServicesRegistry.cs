/*
 * Binds IRuleEngineService to ILOGRuleEngineService under the default lifecycle, so instances are
 * not shared across resolutions.
 */
using StructureMap;
using Nortebex.Syllabus.Infrastructure.BusinessRules;
using Nortebex.Syllabus.Infrastructure.BusinessRules.Ilog;

namespace Nortebex.Syllabus.DependencyResolution
{
    public class RuleEngineServicesRegistry : Registry
    {
        public RuleEngineServicesRegistry()
        {
            For<IRuleEngineService>().
                Use<ILOGRuleEngineService>();
        }
    }
}
