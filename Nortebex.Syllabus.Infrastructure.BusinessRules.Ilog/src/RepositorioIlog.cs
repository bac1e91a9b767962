/*
 * Returns the "major.minor" version of the rule set in effect for a flow on a date by running the
 * GetRuleSetVersion command. Any exceptions from that command propagate to the caller.
 */
using System;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules.Ilog
{
    public class RepositorioIlog
    {

        public string ObtenerVersion(string nombreFlujo, DateTime fechaProceso)
        {
            return GetRuleSetVersion.Execute(nombreFlujo, fechaProceso);
        }
    }
}
