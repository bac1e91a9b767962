/*
 * Supplies the rule editor control with the text of the selected part of a decision table,
 * together with the parser and prediction settings that text needs. DataBind picks the text from
 * the configuration and the selection descriptor: the preconditions, a row's rule text, a cell's
 * expression, or a column's definition. For cells and columns it narrows the configuration to an
 * expression or definition of a condition or action. It then wraps Text in an XML rule element,
 * which OpenDocument serializes and GetRuleModelFromSource deserializes, so both depend on
 * DataBind having set that element. The Get and Query methods switch on the narrowed
 * configuration.
 */
using System;
using System.Xml;
using System.Drawing.Design;
using System.IO;
using System.Web;
using System.Web.UI;
using ILOG.Rules.Model;
using ILOG.Rules.Dtx;
using ILOG.Rules.Parser;
using ILOG.Rules.Web.UI;
using ILOG.Rules.Xml;
using ILOG.Rules.Dt.Expression;
using ILOG.Rules.Dt.Model.Expression;
using ILOG.Rules.Dt.Model.DataTable;
using ILOG.Rules.Brl;
using ILOG.Rules.Brl.Parsing;
using ILOG.Rules.Brl.Brldf;
using ILOG.Rules.Dt.Model.Common;
using ILOG.Rules.Dtx.RuleTeamServer;
using ILOG.Rules.Blx;
using ILOG.Rules.Blx.Forms;
using ILOG.Rules.BusinessModel;
using ILOG.Rules.Web.Dtx.WebForms.Commands;

namespace ILOG.Rules.Web.Dtx.WebForms {
    internal class RuleEditorDataSource : XmlRuleDataSource {
        private readonly DTContext _context;
        /* fields */
        private RuleEditorConfig _configuration;
        private readonly String _descriptor;
        private XmlElement _ruleElement;
        /// <summary>
        /// Row of the rule shown in rule view; it stays -2 until DataBind finds a row, and only
        /// non-negative values load rule text.
        /// </summary>
        private int _selectionIndex = -2;

        /// <summary>
        /// Only stores its arguments; nothing is read from the context until DataBind.
        /// </summary>
        public RuleEditorDataSource(DTContext context, RuleEditorConfig Configuration, String descriptor) {
            this._context = context;
            this._configuration = Configuration;
            this._descriptor = descriptor;
        }

        /// <summary>
        /// Requires DataBind to have created the rule element; before that the field is null.
        /// </summary>
        public XmlDocument BlxDocument {
            get{
                return this._ruleElement.OwnerDocument;
            }
        }

        internal override BomModel GetBusinessModelFromSource() {
            return _context.BomModel;
        }

        /// <summary>
        /// Builds a standalone rule model with a business user profile. It holds one BAL rule
        /// artifact read from the rule element, plus name, type and mode copies of the decision
        /// table's rule-set parameters.
        /// </summary>
        internal override RuleModel GetRuleModelFromSource() {
            RuleModel ruleModel = new RuleModel(new RuleModelDefinition
            {

                UserProfile = "Business"
            });
            
            RuleArtifact artifact = ruleModel.CreateNewRuleArtifact(RuleArtifactType.BalRule);
            
            artifact.Properties.Deserialize(_ruleElement);
            ruleModel.AddRuleArtifact(artifact);
            foreach( RuleSetParameter p in _context.RuleModel.Parameters )
            {
                // Parameters bindings have no effect on the parsing of rules fragments, thus they are left out.
                RuleSetParameter parameter = new RuleSetParameter(p.Name, p.Type, p.Mode);
                ruleModel.Parameters.Add(parameter);
            }
            return ruleModel;
        }

        /// <summary>
        /// Values assigned in DataBind go to the base setter; a read-only session still forces true
        /// on every read.
        /// </summary>
        public override bool ReadOnly {
            get {
                return _context.SessionReadOnly || base.ReadOnly;
            }
        }

        /// <summary>
        /// The stream is rewound after saving; without that, the reader would start at the end and
        /// see no data.
        /// </summary>
        protected override Stream OpenDocument() {
            System.IO.MemoryStream result = new System.IO.MemoryStream();
            BlxDocument.Save(result);
            result.Seek(0, System.IO.SeekOrigin.Begin);
            return result;
        }

        protected override void CloseDocument(Stream myStream) {
            if (myStream != null) {
                myStream.Close();
            }
        }

        public override void DataBind()
        {
            if (_configuration == RuleEditorConfig.PreConditions)
            {
                Text = _context.Document.GetPreconditionsText();
                // Null preconditions become an empty string, so the closing step still creates a
                // rule element.
                if (string.IsNullOrEmpty(Text))
                {
                    Text = "";
                }
                ReadOnly = _context.PreConditionsReadOnly;
                MultiLineEditor = true;
            } else {
                DTGridDescriptor dd = DTGridDescriptorUtilities.GetDescriptorFromString(_descriptor);
                if (_configuration == RuleEditorConfig.RuleView)
                {
                    ReadOnly = true;
                    MultiLineEditor = true;

                    // The row comes from a cell descriptor (type CELL or value 176) or a row
                    // descriptor (value 32767); any other type leaves the index at -2, so no text
                    // is loaded.
                    if (dd != null)
                    {
                        if (dd.ElementType == DTGridType.CELL ||
                             (int)dd.ElementType == 176)
                        {
                            DTCellDescriptor cellDescriptor =
                              (DTCellDescriptor)dd;
                            _selectionIndex =
                              cellDescriptor.RowIndex;
                        }
                        else if ((int)dd.ElementType == 32767)
                        {
                            var partitionRowDescritpor = (DTRowDescriptor)dd;
                            _selectionIndex = partitionRowDescritpor.RowIndex;
                        }
                    }
                    if (_selectionIndex >= 0)
                    {
                        Text = GetRuleText(_context.Document, _selectionIndex);
                    }
                }
                else if ((dd.ElementType == DTGridType.CELL) ||
                         ((int)dd.ElementType == 176))
                {
                    // The cell is read from a freshly parsed cell table of the whole document.
                    IlrDTCellDataTable table =
                      new IlrDTCellDataTable((DTModel)_context.Document);
                    table.ParseModel();
                    DTCellDescriptor cellDescriptor =
                      (DTCellDescriptor)dd;
                    // The column index is split between the two definition lists: with 3 condition
                    // definitions, column 1 is condition 1 and column 4 is action 1.
                    int columnIndex =
                      cellDescriptor.ColumnIndex;
                    int cdcount =
                      _context.Document.ConditionDefinitions.Count;
                    DTDefinition res = null;
                    if (columnIndex < cdcount) {
                        res = _context.Document.ConditionDefinitions[columnIndex];
                    } else {
                        int actionIndex = columnIndex - cdcount;
                        if (actionIndex < _context.Document.ActionDefinitions.Count) {
                            res = _context.Document.ActionDefinitions[columnIndex - cdcount];
                        }
                    }
                    // This early return, like those below, skips the rule element and base
                    // binding, leaving the editor without text.
                    if (res == null || res.ExpressionDefinition == null || !res.ExpressionDefinition.IsSpecified || !res.ExpressionDefinition.IsValid) {
                        // no predicate or no action specified = nothing to see here
                        return;
                    }
                    IlrDTCellData cell = table.GetCell(cellDescriptor.RowIndex, cellDescriptor.ColumnIndex);
                    if (cell != null) {
                        DTExpressionInstance expInstance = Utilities.GetExpressionInstance(cell);
                        if (expInstance != null) {
                            // A cell holding an otherwise predicate also gets no text.
                            if (expInstance.IsOtherwisePredicate) {
                                return;
                            }
                        }
                        // Condition cells are addressed as expression values with their grid
                        // column; action cells are addressed as argument cells with the column
                        // counted from the first action, so grid column 4 becomes 1 when there are
                        // 3 conditions.
                        bool isCondition = (cell.GetCol() < cdcount);
                        DTArgumentDescriptor argumentDescriptor =
                          new DTArgumentDescriptor(cell.GetRow(), cell.GetCol(), 0);
                        if (isCondition) {
                            argumentDescriptor.ElementType = DTGridType.EXPRESSION_VALUE;
                        } else {
                            argumentDescriptor.ElementType = DTGridType.ARGUMENT_CELL;
                            argumentDescriptor.ColumnIndex = cell.GetCol() - cdcount;
                        }

                        IlrDTExpressionText expressionText = _context.Matrix.GetExpressionText(argumentDescriptor);

                        if (expressionText != null)
                        {
                            Text = expressionText.GetExpressionText();
                        }
                        if (string.IsNullOrEmpty(Text)) {
                            return;
                        }
                        // Frozen regions are computed from the expression text and its condition
                        // or action role; the configuration is then narrowed so that parsing and
                        // prediction use expression settings.
                        FrozenRegions = DTExpressionUtilities.GetFrozenRegionList(expressionText, isCondition);
                        ReadOnly = false;
                        MultiLineEditor = false;
                        Expression = expressionText;
                        _configuration = isCondition ?
                          RuleEditorConfig.ExpressionCondition :
                          RuleEditorConfig.ExpressionAction;
                    }
                }
                else if ((dd.ElementType == DTGridType.CONDITION_COLUMN) ||
                         (dd.ElementType == DTGridType.ACTION_COLUMN) ||
                         (dd.ElementType == DTGridType.EXPRESSION_COLUMN))
                {
                    DTColumnDescriptor columnDescriptor =
                      (DTColumnDescriptor)dd;
                    DTDefinition definition;
                    ExpressionDefinition expressionDef;

                    bool isCondition = false;
                    // The same split as for cells picks a condition or an action definition from
                    // the column index.
                    if (columnDescriptor.ColumnIndex <
                      _context.Document.ConditionDefinitions.Count)
                    {
                        definition =
                          _context.Document.ConditionDefinitions[
                            columnDescriptor.ColumnIndex];
                        isCondition = true;
                    }
                    else
                    {
                        definition =
                          _context.Document.ActionDefinitions[
                            columnDescriptor.ColumnIndex -
                            _context.Document.ConditionDefinitions.Count];
                    }

                    // A column without an expression definition yields no text and no rule
                    // element.
                    if (definition.ExpressionDefinition == null) {
                        return;
                    }
                    expressionDef =
                      definition.ExpressionDefinition.BrlExpressionDefinition;

                    // The editor shows the column's BRL definition text on a single editable line
                    // and later parses it with definition settings.
                    Text = expressionDef.GetExpressionText();
                    ReadOnly = false;
                    MultiLineEditor = false;
                    Expression = expressionDef;
                    _configuration = isCondition ?
                      RuleEditorConfig.DefinitionCondition :
                      RuleEditorConfig.DefinitionAction;
                }
            }

            // Text is still null when no branch found anything, such as rule view without a
            // selected row; in that case no element is built and base binding does not run.
            if (Text != null)
            {
                // The element is created in the decision table document's culture.
                _ruleElement = XmlRuleUtilities.CreateRuleElement(_context.Document.Culture, Text);
                base.DataBind();
            }
        }

        public int SelectionIndex {
            get {
                return _selectionIndex;
            }
        }

        public RuleEditorConfig Configuration {
            get {
                return _configuration;
            }
        }

        public String Descriptor {
            get {
                return _descriptor;
            }
        }

        public String Text {
            get; set;
        }

        public int PredictionOffset {
            get; set;
        }
        public bool MultiLineEditor {
            get; set;
        }
        public string LayerCssClass {
            get; set;
        }

        public string[] FrozenRegions {
            get; set;
        }

        public IlrDTExpression Expression {
            get; set;
        }

        public DTContext DTContext {
            get {
                return _context;
            }
        }

        /// <summary>
        /// Preconditions and cell expressions share the expression prediction setup at
        /// PredictionOffset, and column definitions use the definition setup. Rule view, or any
        /// configuration DataBind did not narrow, gets null.
        /// </summary>
        internal IlrBRLMutablePredictionConfiguration GetPredictionConfiguration() {
            switch (Configuration) {
                case RuleEditorConfig.PreConditions:
                    // Init prediction configuration
                    IlrBRLMutablePredictionConfiguration confPreconditions = _context.Document.ExpressionManager.InitExpressionPredictionConfiguration(PredictionOffset);
                    return confPreconditions;
                case RuleEditorConfig.ExpressionAction:
                case RuleEditorConfig.ExpressionCondition:
                    return _context.Document.ExpressionManager.InitExpressionPredictionConfiguration(PredictionOffset);
                case RuleEditorConfig.DefinitionAction:
                case RuleEditorConfig.DefinitionCondition:
                    return _context.Document.ExpressionManager.InitDefinitionPredictionConfiguration(PredictionOffset);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Event-handler form of GetPredictionConfiguration; it fills the event argument.
        /// </summary>
        internal void QueryPredictionConfiguration(object sender, QueryPredictionConfigurationEventArgs e) {
            e.PredictionConfiguration = GetPredictionConfiguration();
        }

        /// <summary>
        /// Preconditions use the precondition parser, while cells and columns use an expression
        /// parser built around the Expression set in DataBind. Both report errors and resolve
        /// variables from the rule model's rule-set parameters.
        /// </summary>
        internal IlrBRLMutableParserConfiguration GetParserConfiguration() {
            switch (Configuration) {
                case RuleEditorConfig.PreConditions:
                    IlrBRLMutableParserConfiguration conf = _context.Document.ExpressionManager.InitPreconditionParserConfiguration();
                    conf.SetReportingErrors(true);
                    conf.SetVariableProvider(new RuleSetParameterVariableProvider(_context.RuleModel));
                    return conf;
                case RuleEditorConfig.ExpressionAction:
                case RuleEditorConfig.ExpressionCondition:
                case RuleEditorConfig.DefinitionAction:
                case RuleEditorConfig.DefinitionCondition:
                    IlrBRLMutableParserConfiguration confexp = _context.Document.ExpressionManager.InitExpressionParserConfiguration(Expression);
                    confexp.SetReportingErrors(true);
                    confexp.SetVariableProvider(new RuleSetParameterVariableProvider(_context.RuleModel));
                    return confexp;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Event-handler form of GetParserConfiguration.
        /// </summary>
        internal void QueryParserConfiguration(object sender, QueryParserConfigurationEventArgs e) {
            e.ParserConfiguration = GetParserConfiguration();
        }

        /// <summary>
        /// Wraps Text as precondition, action or condition input, following the narrowed
        /// configuration; other configurations get null.
        /// </summary>
        internal IlrBRLParserInput GetParserInput() {
            switch (Configuration) {
                case RuleEditorConfig.PreConditions:
                    return _context.Document.ExpressionManager.InitPreconditionParserInput(Text);
                case RuleEditorConfig.ExpressionAction:
                case RuleEditorConfig.DefinitionAction:
                    return _context.Document.ExpressionManager.InitActionParserInput(Text);
                case RuleEditorConfig.ExpressionCondition:
                case RuleEditorConfig.DefinitionCondition:
                    return _context.Document.ExpressionManager.InitConditionParserInput(Text);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Event-handler form of GetParserInput.
        /// </summary>
        internal void QueryBRLParserInput(object sender, QueryBRLParserInputEventArgs e) {
            e.BRLParserInput = GetParserInput();
        }

        /// <summary>
        /// Returns null when the action set at the row is null or when building its rule text
        /// throws, so a failing row shows nothing instead of an error.
        /// </summary>
        private static string GetRuleText(DTDocument document, int rowindex) {
            DTActionSet actionSet = (DTActionSet)document.ActionSets[rowindex];
            if (actionSet != null) {
                try {
                    return DTUtilities.GetRuleText(actionSet);
                } catch (Exception) {
                }
            }
            return null;

        }
    }
}
