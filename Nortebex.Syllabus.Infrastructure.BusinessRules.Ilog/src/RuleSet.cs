/*
 * Read-only description of one stored rule set: name, major and minor version, creation date,
 * display name, description, and a list of properties loaded when first read. GetRuleSet fetches
 * it by id through the data portal. DataPortal_Fetch then runs PRC_OBT_RULESET and fills the
 * fields from the first row. GetRuleSetVersion reads only MajorVersion and MinorVersion from it.
 */
using System;
using System.Text;
using Nortebex.Syllabus.Framework.Csla.Base;
using Csla.Server;
using Csla;
using Nortebex.Syllabus.Framework.Dal;
using System.Data;

namespace Nortebex.Syllabus.Infrastructure.BusinessRules.Ilog
{
    [Serializable]
    public class RuleSet : SyReadOnlyRootBase<RuleSet>
    {
        #region propiedades
        private static PropertyInfo<string> NameProperty =
            RegisterProperty<string>(c => c.Name);

        private static PropertyInfo<int> MajorVersionProperty =
            RegisterProperty<int>(c => c.MajorVersion);

        private static PropertyInfo<int> MinorVersionProperty =
            RegisterProperty<int>(c => c.MinorVersion);

        private static PropertyInfo<DateTime> CreationDateProperty =
            RegisterProperty<DateTime>(c => c.CreationDate);

        private static PropertyInfo<string> DisplayNameProperty =
            RegisterProperty<string>(c => c.DisplayName);

        private static PropertyInfo<string> DescriptionProperty =
            RegisterProperty<string>(c => c.Description);

        private static PropertyInfo<RuleSetProperties> PropertiesProperty =
            RegisterProperty<RuleSetProperties>(c => c.Properties);
        #endregion

        #region atributos propiedades

        public string Name
        {
            get { return GetProperty(NameProperty); }
        }

        public int MajorVersion
        {
            get { return GetProperty(MajorVersionProperty); }
        }

        public int MinorVersion
        {
            get { return GetProperty(MinorVersionProperty); }
        }

        public DateTime CreationDate
        {
            get { return GetProperty(CreationDateProperty); }
        }

        public string DisplayName
        {
            get { return GetProperty(DisplayNameProperty); }
        }

        public string Description
        {
            get { return GetProperty(DescriptionProperty); }
        }

        /// <summary>
        /// The first read loads the list by this rule set's Id. Later reads return that same list
        /// without another query.
        /// </summary>
        public RuleSetProperties Properties
        {
            get
            {
                if (!FieldManager.FieldExists(PropertiesProperty))
                    LoadProperty(PropertiesProperty, RuleSetProperties.GetRuleSetProperties(Id));

                return GetProperty(PropertiesProperty);
            }
        }

        #endregion

        /// <summary>
        /// Going through the data portal lets DataPortal_Fetch run on the server side.
        /// </summary>
        public static RuleSet GetRuleSet(int id)
        {
           return DataPortal.Fetch<RuleSet>(new SingleCriteria<RuleSet, int>(id));
        }


        private RuleSet(){ 
        
        }


        /// <summary>
        /// Codigo que se ejecutara en el servidor al invocar este 
        /// caso de uso asi este en una capa diferente ya que no existe
        /// referencia entra esta clase y la capad de Persistencia
        /// </summary>
        private void DataPortal_Fetch(SingleCriteria<RuleSet, int> criteria)
        {
            using (var database=DatabaseFactory.CreateDatabase("ilog"))
            {
                IDbCommand cmd = database.CreateSPCommand("PRC_OBT_RULESET");
                database.AddParameterWithValue(
                    cmd, "en_id", criteria.Value);

                using (var sdr = database.ExecuteSafeDataReader(cmd))
                {
                    // Only the first row is used. With no row, both versions stay 0, so
                    // GetRuleSetVersion would report "0.0".
                    if (sdr.Read())
                    {
                        Id = Convert.ToInt32(sdr.GetValue("id"));
                        LoadProperty(NameProperty, sdr.GetString("name"));
                        // Convert.ToInt32 accepts any numeric column type for the versions.
                        LoadProperty(MajorVersionProperty, Convert.ToInt32(sdr.GetValue("major_version")));
                        LoadProperty(MinorVersionProperty, Convert.ToInt32(sdr.GetValue("minor_version")));
                        // The value is unboxed to long and decoded with DateTime.FromBinary, which
                        // restores both ticks and DateTimeKind. A column that is not Int64 makes
                        // the cast throw InvalidCastException.
                        LoadProperty(CreationDateProperty, DateTime.FromBinary((long)sdr.GetValue("creation_date")));
                        LoadProperty(DisplayNameProperty, sdr.GetString("display_name"));
                        LoadProperty(DescriptionProperty, sdr.GetString("description"));
                    }
                }
            }

            
        }
    }
}
