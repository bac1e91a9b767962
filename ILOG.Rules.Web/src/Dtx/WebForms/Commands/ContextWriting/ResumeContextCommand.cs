/*
 * Restores a DTContext from a rule data source and a JSON string of client-side state. Execute
 * initializes the context with the data source, deserializes the JSON into the private
 * ClientContext contract, and copies its paging, visibility, collapse, read-only and
 * writer-sequence values onto the context.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Web.UI;
using ILOG.Rules.Web.UI;
using ILOG.Rules.Web.UI.WebControls;

namespace ILOG.Rules.Web.Dtx.WebForms.Commands.ContextWriting
{
    class ResumeContextCommand : WebDTCommand
    {
        private RuleDataSource _rds;
        private readonly string _clientContext;

        public ResumeContextCommand(
            RuleDataSource rds,
            string clientContext)
        {
            _rds = rds;
            _clientContext = clientContext;
        }

        public override bool Execute(DTContext dtContext, Page page)
        {
            // Init runs first, so the client values copied below are written after it.
            dtContext.Init(_rds);
            var serializer = new DataContractJsonSerializer(typeof(ClientContext));
            // The string is encoded as UTF-8 for the serializer. JSON keys must match the
            // ClientContext field names, and a key that is absent leaves its field at false or 0.
            // Malformed JSON makes ReadObject throw out of Execute.
            ClientContext clientContext = (ClientContext)serializer.ReadObject(
                new MemoryStream(Encoding.UTF8.GetBytes(_clientContext)));

            dtContext.AllowPaging = clientContext.AllowPaging;
            // Copied as sent, with none of the clamping to the page count that GoToPageCommand
            // applies.
            dtContext.CurrentPage = clientContext.CurrentPage;
            dtContext.EditBarVisible = clientContext.EditBarVisible;
            dtContext.IsPreConditionsCollapse = clientContext.IsPreConditionsCollapse;
            dtContext.IsProblemListCollapse = clientContext.IsProblemListCollapse;
            dtContext.IsPropertiesCollapse = clientContext.IsPropertiesCollapse;
            dtContext.IsRuleViewCollapse = clientContext.IsRuleViewCollapse;
            dtContext.PageSize = clientContext.PageSize;
            dtContext.PreConditionsReadOnly = clientContext.PreConditionsReadOnly;
            dtContext.PreconditionsVisible = clientContext.PreconditionsVisible;
            dtContext.ProblemListVisible = clientContext.ProblemListVisible;
            dtContext.PropertyGridVisible = clientContext.PropertyGridVisible;
            dtContext.RuleViewVisible = clientContext.RuleViewVisible;
            dtContext.StructureReadOnly = clientContext.StructureReadOnly;
            dtContext.WriterSequence = clientContext.WriterSequence;

            bool modified = dtContext.Matrix.IsModified;

            return true;
        }

        public override bool ChangeContext
        {
            get { return true; }
        }

        /// <summary>
        /// Data contract for the client state. Each public field is a DataMember, so renaming a
        /// field changes the JSON key it is read from.
        /// </summary>
        [DataContract]
        private class ClientContext
        {
            [DataMember]
            public bool IsProblemListCollapse;

            [DataMember]
            public bool ProblemListVisible;

            [DataMember]
            public bool IsPreConditionsCollapse;

            [DataMember]
            public bool PreconditionsVisible;

            [DataMember]
            public bool PreConditionsReadOnly;

            [DataMember]
            public bool IsRuleViewCollapse;

            [DataMember]
            public bool RuleViewVisible;

            [DataMember]
            public bool EditBarVisible;

            [DataMember]
            public bool PropertyGridVisible;

            [DataMember]
            public bool IsPropertiesCollapse;

            [DataMember]
            public bool AllowPaging;
            
            /// <summary>
            /// A missing PageSize or CurrentPage deserializes as 0 and is copied onto the context
            /// as 0.
            /// </summary>
            [DataMember]
            public int PageSize;

            [DataMember]
            public int CurrentPage;

            [DataMember]
            public bool ReadOnly;

            [DataMember]
            public int WriterSequence;

            [DataMember]
            public bool StructureReadOnly;
        }
    }
}
