/*
 * Read-only list of a rule set's name and value properties, which RuleSet.Properties loads as a
 * child using the rule set's id. Child_Fetch runs PRC_OBT_RULESET_PROPERTIES and adds one
 * RuleSetPropertyInfo for each row.
 */
using System;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla;
using Nortebex.Syllabus.Framework.Dal;
using System.Data;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules.Ilog
{
    [Serializable]
    public class RuleSetProperties: SyReadOnlyListBase<RuleSetProperties, RuleSetPropertyInfo>
    {
        private RuleSetProperties()
        {
              
        }

        internal static RuleSetProperties GetRuleSetProperties(int padreId)
        {
            return DataPortal.FetchChild<RuleSetProperties>(new SingleCriteria<RuleSetProperties, int>(padreId));
        }


        private void Child_Fetch(SingleCriteria<RuleSetProperties, int> criteria)
        {
            // Change events are suppressed and the list unlocked so Add can succeed while rows
            // load.
            RaiseListChangedEvents = false;
            IsReadOnly = false;
            using (var database = DatabaseFactory.CreateDatabase("ilog"))
            {
                using (IDbCommand cmd = database.CreateSPCommand("PRC_OBT_RULESET_PROPERTIES"))
                {
                    database.AddParameterWithValue(
                        cmd, "en_id", criteria.Value);

                    using (var safe = database.ExecuteSafeDataReader(cmd))
                    {
                        // An empty result leaves an empty list, and a null reader skips the loop.
                        while (safe != null && safe.Read())
                        {
                            Add(RuleSetPropertyInfo.GetRuleSetPropertyInfo(safe));
                        }
                    }
                }
            }

            // Locks the list again and restores events, so callers see a read-only list.
            IsReadOnly = true;
            RaiseListChangedEvents = true;
        }
    }
}
