using System.Collections;
using System.Data;
using System.Web.UI;
using ILOG.Rules.Model;

namespace ILOG.Rules.Web.UI
{
    /// <summary>
    /// The rule set parameters of a rule data source: one row per parameter with its Name, Type
    /// and Mode (In, InOut, Out).
    /// </summary>
    internal class RuleSetParametersDataSourceView : DataSourceView
    {
        private readonly RuleDataSource _owner;

        public RuleSetParametersDataSourceView(RuleDataSource owner, string name)
            : base(owner, name)
        {
            _owner = owner;
        }

        /// <summary>
        /// The data source selects with null arguments; they stand for no paging or sorting.
        /// </summary>
        public override void Select(DataSourceSelectArguments arguments, DataSourceViewSelectCallback callback)
        {
            callback(ExecuteSelect(arguments ?? DataSourceSelectArguments.Empty));
        }

        protected override IEnumerable ExecuteSelect(DataSourceSelectArguments arguments)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Type", typeof(string));
            table.Columns.Add("Mode", typeof(string));
            RuleModel model = new RuleDataSourceHelper(_owner).GetRuleModel();
            if (model != null)
            {
                foreach (RuleSetParameter parameter in model.Parameters)
                {
                    table.Rows.Add(parameter.Name, parameter.Type, parameter.Mode.ToString());
                }
            }
            return new DataView(table);
        }
    }
}
