using System.Collections;
using System.Data;
using System.Web.UI;
using ILOG.Rules.BusinessModel;

namespace ILOG.Rules.Web.UI
{
    /// <summary>
    /// The business object model of a rule data source, as one row with the columns
    /// BusinessObjectModel and Language; no row when the source has none.
    /// </summary>
    internal class BusinessObjectModelDataSourceView : DataSourceView
    {
        private readonly RuleDataSource _owner;

        public BusinessObjectModelDataSourceView(RuleDataSource owner, string name)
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
            table.Columns.Add("BusinessObjectModel", typeof(BomModel));
            table.Columns.Add("Language", typeof(string));
            BomModel model = new RuleDataSourceHelper(_owner).GetBusinessObjectModel();
            if (model != null)
            {
                table.Rows.Add(model, model.Language == null ? string.Empty : model.Language.Name);
            }
            return new DataView(table);
        }
    }
}
