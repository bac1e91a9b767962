/*
 * Read-only name and value pair for one rule set property, built from the current row of a reader
 * by RuleSetProperties.
 */
using System;
using System.Text;
using Csla;
using Nortebex.Syllabus.Framework.Csla.Base;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules.Ilog
{
    [Serializable()]
    public class RuleSetPropertyInfo : SyReadOnlyChildBase<RuleSetPropertyInfo>
    {
        #region propiedades

        private static PropertyInfo<string> NameProperty = RegisterProperty<string>(p => p.Name);
        private static PropertyInfo<string> ValueProperty = RegisterProperty<string>(p => p.Value);

        #endregion

        #region atributos propiedades

        public string Name
        {
            get { return GetProperty(NameProperty); }
        }

        public string Value
        { 
            get { return GetProperty(ValueProperty); }
        }
        #endregion

        private RuleSetPropertyInfo() {
            
        }

        internal static RuleSetPropertyInfo GetRuleSetPropertyInfo(Csla.Data.SafeDataReader childData)
        {
            // Reads the reader's current row; the caller advances the reader.
            return DataPortal.FetchChild<RuleSetPropertyInfo>(childData);
        }

        private void Child_Fetch(Csla.Data.SafeDataReader childData)
        {
            // The id, name and value columns fill the three fields. SafeDataReader reads a NULL
            // name or value as an empty string.
            Id = Convert.ToInt32(childData.GetValue("id"));
            LoadProperty(NameProperty, childData.GetString("name"));
            LoadProperty(ValueProperty, childData.GetString("value"));
        }
    }
}
