/*
 * Turns the rule model of a RuleDataSource into a DataTable and edits that table for data-bound
 * controls. Select builds one row per artifact whose XML element the owner can find, or reuses the
 * table cached under this view's Name. Update, insert and delete share one pattern. Each raises
 * its cancellable "-ing" event, selects the table again and changes its rows. It hands the view to
 * the owner's Save only when a row changed, then raises the "-ed" event with the count.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Web.UI;
using System.Xml;
using ILOG.Rules.Model;

namespace ILOG.Rules.Web.UI
{
    /// <summary>
    /// The rule elements of a rule data source as a DataView: one row per artifact with a column
    /// per rule property (Uuid, Name, ...) and the columns XmlElement, ElementNamespace and
    /// ElementType. Updates, inserts and deletes change the rows and save them through the data
    /// source.
    /// </summary>
    internal class RuleElementListDataSourceView : DataSourceView
    {
        private readonly RuleDataSource _owner;

        public RuleElementListDataSourceView(RuleDataSource owner, string name)
            : base(owner, name)
        {
            _owner = owner;
        }

        /// <summary>
        /// The three "-ing" events get the owner as sender and the merged key and value parameters;
        /// a handler that sets Cancel stops the operation before any row is read.
        /// </summary>
        public event RuleDataSourceMethodEventHandler Updating;
        public event RuleDataSourceMethodEventHandler Inserting;
        public event RuleDataSourceMethodEventHandler Deleting;
        public event RuleDataSourceStatusEventHandler Updated;
        public event RuleDataSourceStatusEventHandler Inserted;
        public event RuleDataSourceStatusEventHandler Deleted;

        /// <summary>
        /// All three capabilities follow the owner's ReadOnly flag together.
        /// </summary>
        public override bool CanUpdate
        {
            get { return !_owner.ReadOnly; }
        }

        public override bool CanInsert
        {
            get { return !_owner.ReadOnly; }
        }

        public override bool CanDelete
        {
            get { return !_owner.ReadOnly; }
        }

        /// <summary>
        /// The data source selects with null arguments; they stand for no paging or sorting.
        /// </summary>
        public override void Select(DataSourceSelectArguments arguments, DataSourceViewSelectCallback callback)
        {
            callback(ExecuteSelect(arguments ?? DataSourceSelectArguments.Empty));
        }

        /// <summary>
        /// The rows for the artifacts of the source, or null when it has no rule model.
        /// </summary>
        protected override IEnumerable ExecuteSelect(DataSourceSelectArguments arguments)
        {
            // This view's Name is the cache key, so a cached table is returned as it is and rows
            // are not rebuilt from the rule model until that entry is gone.
            DataTable table = _owner.EnableCaching ? _owner.LoadDataFromCache(Name) as DataTable : null;
            if (table == null)
            {
                // Columns are always created for the BAL rule namespace, whatever type each
                // artifact has; a null table from the owner means there is nothing to select.
                table = CreateTable(RuleArtifactType.BalRule.Namespace);
                if (table == null)
                {
                    return null;
                }
                RuleModel model = new RuleDataSourceHelper(_owner).GetRuleModel();
                foreach (RuleArtifact artifact in model.AllArtifacts)
                {
                    // An artifact whose XML element the source cannot return gets no row.
                    XmlElement element = _owner.GetXmlElementFromSource(artifact.Uuid);
                    if (element != null)
                    {
                        AddRow(table, artifact.Properties, element.OuterXml, artifact.Type);
                    }
                }
                if (_owner.EnableCaching)
                {
                    _owner.SaveDataToCache(Name, table);
                }
            }
            // No paging is applied, so the total row count equals the number of rows returned.
            if (arguments != null && arguments.RetrieveTotalRowCount)
            {
                arguments.TotalRowCount = table.Rows.Count;
            }
            return new DataView(table);
        }

        private DataTable CreateTable(string artifactNamespace)
        {
            DataTable table = _owner.CreateDataTable(artifactNamespace);
            if (table != null)
            {
                table.Columns.Add("XmlElement", typeof(string));
                table.Columns.Add("ElementNamespace", typeof(string));
                table.Columns.Add("ElementType", typeof(RuleElementType));
            }
            return table;
        }

        /// <summary>
        /// The decision table test runs before the ruleflow test, and the first match wins; every
        /// other type, BAL rules included, maps to BusinessLanguage.
        /// </summary>
        private static RuleElementType ElementTypeOf(RuleArtifactType type)
        {
            if (type.IsA(RuleArtifactType.DecisionTable))
            {
                return RuleElementType.DecisionTable;
            }
            if (type.IsA(RuleArtifactType.Ruleflow))
            {
                return RuleElementType.Ruleflow;
            }
            return RuleElementType.BusinessLanguage;
        }

        private static void AddRow(DataTable table, RuleProperties properties, string xml, RuleArtifactType type)
        {
            DataRow row = table.NewRow();
            foreach (System.ComponentModel.PropertyDescriptor property in properties.GetProperties())
            {
                // The column is the property name after its last colon: "rule:Name" gives "Name",
                // and a name without a colon stays whole because LastIndexOf returns -1.
                // Properties without a matching column are dropped, and null becomes DBNull
                // because a DataRow cell does not accept null.
                string column = property.Name.Substring(property.Name.LastIndexOf(":") + 1);
                if (table.Columns.Contains(column))
                {
                    row[column] = property.GetValue(properties) ?? DBNull.Value;
                }
            }
            row["XmlElement"] = xml;
            row["ElementNamespace"] = type.Namespace;
            row["ElementType"] = ElementTypeOf(type);
            table.Rows.Add(row);
        }

        /// <summary>
        /// Later dictionaries overwrite earlier ones on equal keys. For example, keys {Uuid: A} and
        /// values {Uuid: B} give Uuid B, so for deletes oldValues win over keys.
        /// </summary>
        private static IOrderedDictionary Parameters(IDictionary first, IDictionary second)
        {
            OrderedDictionary parameters = new OrderedDictionary();
            foreach (IDictionary dictionary in new[] { first, second })
            {
                if (dictionary != null)
                {
                    foreach (DictionaryEntry entry in dictionary)
                    {
                        parameters[entry.Key] = entry.Value;
                    }
                }
            }
            return parameters;
        }

        /// <summary>
        /// Both sides are parsed as Guids, so "{a...}" and "A..." spellings of one GUID match; if
        /// either side does not parse, the result is false.
        /// </summary>
        private static bool SameUuid(object value, object uuid)
        {
            Guid a;
            Guid b;
            return Guid.TryParse(Convert.ToString(value), out a) && Guid.TryParse(Convert.ToString(uuid), out b) && a == b;
        }

        /// <summary>
        /// Entries without a column of the same name are ignored, so extra fields sent by a bound
        /// control do no harm.
        /// </summary>
        private static void SetValues(DataRow row, IDictionary values)
        {
            foreach (DictionaryEntry entry in values)
            {
                string column = Convert.ToString(entry.Key);
                if (row.Table.Columns.Contains(column))
                {
                    row[column] = entry.Value ?? DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Sets the values on the row whose Uuid is the key's, and saves.
        /// </summary>
        protected override int ExecuteUpdate(IDictionary keys, IDictionary values, IDictionary oldValues)
        {
            RuleDataSourceMethodEventArgs args = new RuleDataSourceMethodEventArgs(Parameters(keys, values));
            if (Updating != null)
            {
                Updating(_owner, args);
            }
            if (args.Cancel)
            {
                return 0;
            }
            // Each row whose Uuid matches is changed and counted, so duplicates are all updated.
            DataView view = (DataView)ExecuteSelect(DataSourceSelectArguments.Empty);
            int affected = 0;
            foreach (DataRowView row in view)
            {
                if (SameUuid(row["Uuid"], keys["Uuid"]))
                {
                    SetValues(row.Row, values);
                    affected++;
                }
            }
            // With no matching row nothing is saved, but Updated still fires with 0.
            if (affected > 0)
            {
                _owner.Save(view);
            }
            if (Updated != null)
            {
                Updated(_owner, new RuleDataSourceStatusEventArgs(affected));
            }
            return affected;
        }

        /// <summary>
        /// Adds a new rule element of the namespace given in ElementNamespace (a BAL rule by
        /// default) with the given values, and saves.
        /// </summary>
        protected override int ExecuteInsert(IDictionary values)
        {
            RuleDataSourceMethodEventArgs args = new RuleDataSourceMethodEventArgs(Parameters(values, null));
            if (Inserting != null)
            {
                Inserting(_owner, args);
            }
            if (args.Cancel)
            {
                return 0;
            }
            // A missing or non-string ElementNamespace falls back to a BAL rule.
            string artifactNamespace = values["ElementNamespace"] as string ?? RuleArtifactType.BalRule.Namespace;
            HybridDictionary element = _owner.CreateNewRuleElement(artifactNamespace, true);
            int affected = 0;
            if (element != null)
            {
                DataView view = (DataView)ExecuteSelect(DataSourceSelectArguments.Empty);
                DataRow row = view.Table.NewRow();
                // The new element's values go in first and the caller's values second, so a
                // caller's Name, for example, replaces the default one.
                SetValues(row, element);
                SetValues(row, values);
                view.Table.Rows.Add(row);
                _owner.Save(view);
                // The count is 1 only when the owner created an element; otherwise nothing is
                // added or saved and Inserted reports 0.
                affected = 1;
            }
            if (Inserted != null)
            {
                Inserted(_owner, new RuleDataSourceStatusEventArgs(affected));
            }
            return affected;
        }

        /// <summary>
        /// Removes the row whose Uuid is the key's, and saves.
        /// </summary>
        protected override int ExecuteDelete(IDictionary keys, IDictionary oldValues)
        {
            RuleDataSourceMethodEventArgs args = new RuleDataSourceMethodEventArgs(Parameters(keys, oldValues));
            if (Deleting != null)
            {
                Deleting(_owner, args);
            }
            if (args.Cancel)
            {
                return 0;
            }
            DataView view = (DataView)ExecuteSelect(DataSourceSelectArguments.Empty);
            int affected = 0;
            // The loop runs backwards because RemoveAt shifts the later rows down one place. A
            // forward loop would skip the row after each removed one. For example, rows 0 and 1
            // both match: going forward, removing row 0 moves row 1 to index 0, which has already
            // been passed.
            for (int i = view.Table.Rows.Count - 1; i >= 0; i--)
            {
                if (SameUuid(view.Table.Rows[i]["Uuid"], keys["Uuid"]))
                {
                    view.Table.Rows.RemoveAt(i);
                    affected++;
                }
            }
            if (affected > 0)
            {
                _owner.Save(view);
            }
            if (Deleted != null)
            {
                Deleted(_owner, new RuleDataSourceStatusEventArgs(affected));
            }
            return affected;
        }
    }
}
