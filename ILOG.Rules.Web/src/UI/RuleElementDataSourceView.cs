using System;
using System.Collections;
using System.Data;
using System.Web.UI;

namespace ILOG.Rules.Web.UI
{
    /// <summary>
    /// The selected rule element of a rule data source (SelectedRuleElementID): the row of the
    /// element list for it, or no row.
    /// </summary>
    internal class RuleElementDataSourceView : DataSourceView
    {
        private readonly RuleDataSource _owner;

        public RuleElementDataSourceView(RuleDataSource owner, string name)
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
            DataTable selected = null;
            ((IDataSource)_owner).GetView(RuleDataSource.RuleElementListDataSourceViewName).Select(arguments, delegate(IEnumerable data)
            {
                DataView list = data as DataView;
                if (list != null)
                {
                    selected = list.Table.Clone();
                    foreach (DataRowView row in list)
                    {
                        Guid uuid;
                        if (Guid.TryParse(Convert.ToString(row["Uuid"]), out uuid) && uuid == _owner.SelectedRuleElementID)
                        {
                            selected.ImportRow(row.Row);
                        }
                    }
                }
            });
            return selected == null ? null : new DataView(selected);
        }
    }
}
