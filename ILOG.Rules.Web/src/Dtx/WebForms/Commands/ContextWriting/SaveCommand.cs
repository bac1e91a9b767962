/*
 * Command that writes the current decision table XML back through the rule data source and then
 * tells the client whether the save succeeded. The result comes from the update callback, which
 * sets _saveStatus; Save reads that flag when it builds the response.
 */
using System;
using System.Collections.Specialized;

namespace ILOG.Rules.Web.Dtx.WebForms.Commands.ContextWriting
{
    internal class SaveCommand : WebDTCommand
    {
        public override bool ChangeContext { get { return true; } }
        private readonly UI.RuleDataSource _rds;
        /// <summary>
        /// Set to true only by SaveRuleElementUpdate. While no successful update has been reported,
        /// the response carries the error message.
        /// </summary>
        bool _saveStatus;

        public SaveCommand(UI.RuleDataSource rds)
        {
            _rds = rds;
        }

        public override bool Execute(DTContext dtContext, System.Web.UI.Page page)
        {
            Save(_rds, dtContext);
            return true;
        }

        void Save(UI.RuleDataSource rds, DTContext context)
        {
            var document = context.Document;
            // No update is attempted with no data source, a read-only one, or no document element.
            // The response then reports the error message.
            if (rds != null && !rds.ReadOnly && document != null && document.DocumentElement != null)
            {
                var dataSource = rds as System.Web.UI.IDataSource;
                var view = dataSource.GetView("RuleElementListDataSourceView");
                var keys = new HybridDictionary();
                // The artifact id is the key, and the document's outer XML is the new value.
                keys.Add("Uuid", context.ArtifactId.ToString());
                var values = new HybridDictionary();
                context.SaveResources();
                var xmlElement = document.DocumentElement.OuterXml;
                values.Add("XmlElement", xmlElement);
                view.Update(keys, values, null, SaveRuleElementUpdate);
            }

            var resp = new UpdateResponse { Message = _saveStatus ? Localisation.DocumentSaved : Localisation.DocumentSavedError };
            if (_saveStatus)
            {
                // The writer sequence is sent only after a successful save.
                resp.SaveSeq = context.WriterSequence;
            }
            context.Response.Add(resp);
        }

        /// <summary>
        /// Success means exactly one affected record. Returning false means any exception passed in
        /// is not marked as handled.
        /// </summary>
        private bool SaveRuleElementUpdate(int affectedRecords, Exception ex)
        {
            if (affectedRecords == 1) { _saveStatus = true; }
            return false;
        }
    }
}
