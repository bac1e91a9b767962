/*
 * Gathers extension helpers for the web decision-table editor. Collections and parameters are
 * written to JSON with DataContractJsonSerializer, and for most types their JSON punctuation is
 * then swapped for placeholder tokens by Encode. Client grid descriptors, whose column index runs
 * across all condition columns and then all action columns, are remapped to matrix-relative
 * descriptors. The element lookups build a condition or action when none exists yet. The rest
 * reads and writes overflow sizes stored as body-element resources, builds toolbar data and
 * renders an embedded rule editor.
 */
using System;
using System.Collections.Generic;
using ILOG.Rules.Dtx.RuleTeamServer;
using ILOG.Rules.Dtx;
using ILOG.Rules.Dt.Model.DataTable;
using System.Globalization;

namespace ILOG.Rules.Web.Dtx.WebForms
{
    using System.Linq;
    using System.IO;
    using System.Text;
    using System.Runtime.Serialization.Json;
    using ILOG.Rules.Web.UI.WebControls;
    using System.Web.UI;

    internal static class Utilities
    {
        /// <summary>
        /// Writes the enum's number as a 16-bit integer in invariant culture, so the text never
        /// carries culture-specific formatting.
        /// </summary>
        internal static string ShortToString(this UIEnum value)
        {
            return ((Int16)value).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// MissingElement and IncorrectName map to 2; every other cause, including values the
        /// switch does not list, maps to 1.
        /// </summary>
        internal static int ToInt(this DTErrorCause value)
        {
            switch (value)
            {
                case DTErrorCause.MissingElement:
                case DTErrorCause.IncorrectName:
                    return 2;
            }
            return 1;
        }

        /// <summary>
        /// serializes the content of a collection of ToolBarItem into a JSON.
        /// </summary> 
        internal static string SerializeJson(this List<ExtToolBarItem> list, Encoding encoding)
        {
            // Unlike the other collection overloads this one has no empty check, so an empty list
            // still serializes, to the encoded form of [] which is %ILR_DT_CRO%%ILR_DT_CRC%.
            return SerializeJson(list, typeof(List<ExtToolBarItem>), encoding, true);
        }

        /// <summary>
        /// serializes the content of a collection of DTProblem into a JSON
        /// Empty collections with return NULL
        /// </summary> 
        internal static string SerializeJson(this IEnumerable<DTProblem> collection, Encoding encoding)
        {
            if (collection == null || collection.Count() <= 0)
            {
                return null;
            }
            return SerializeJson(collection, typeof(IEnumerable<DTProblem>), encoding, true);
        }
        /// <summary>
        /// serializes the content of a collection of ZoneItem into a JSON
        /// Empty collections with return NULL
        /// </summary> 
        internal static string SerializeJson(this IEnumerable<ZoneItem> collection, Encoding encoding)
        {
            if (collection == null || collection.Count() <= 0)
            {
                return null;
            }
            return SerializeJson(collection, typeof(IEnumerable<ZoneItem>), encoding, true);
        }

        /// <summary>
        /// serializes the content of a collection of ContextMenuItem into a JSON
        /// Empty collections with return NULL
        /// </summary> 
        internal static string SerializeJson(this IEnumerable<ContextMenuItem> collection, Encoding encoding)
        {
            if (collection == null || collection.Count() <= 0)
            {
                return null;
            }
            return SerializeJson(collection, typeof(IEnumerable<ContextMenuItem>), encoding, true);
        }

        /// <summary>
        /// serializes the content of a collection of ToolBarItem into a JSON
        /// Empty collections with return NULL
        /// </summary> 
        internal static string SerializeJson(this IEnumerable<ToolBarItem> collection, Encoding encoding)
        {
            // Count() walks the sequence, so a deferred projection, such as the one
            // CreateToolBarData passes in, is evaluated here and again during serialization.
            if (collection == null || collection.Count() <= 0)
            {
                return null;
            }
            return SerializeJson(collection, typeof(IEnumerable<ToolBarItem>), encoding, true);
        }

        /// <summary>
        /// serializes the content of a collection of BaseResponse into a JSON.
        /// </summary>
        internal static string SerializeJson(this List<BaseResponse> response, Encoding encoding)
        {
            // Responses are the only output passed with encode false, so they go out as plain JSON
            // instead of token-encoded text.
            if (response == null || response.Count <= 0)
            {
                return null;
            }
            return SerializeJson(response, typeof(List<BaseResponse>), encoding, false);
        }

        /// <summary>
        /// serializes the content of a collection of PropertyDescriptorItem into a JSON
        /// Empty collections with return NULL
        /// </summary> 
        internal static string SerializeJson(this IEnumerable<PropertyDescriptorItem> collection, Encoding encoding)
        {
            if (collection == null || collection.Count() <= 0)
            {
                return null;
            }
            return SerializeJson(collection, typeof(IEnumerable<PropertyDescriptorItem>), encoding, true);
        }

        /// <summary>
        /// serializes the content of a RuleEditorClientInputParameters into JSON
        /// </summary>
        internal static string SerializeJson(this RuleEditorClientInputParameters param, Encoding encoding)
        {
            if (param == null)
            {
                return null;
            }
            return SerializeJson(param, typeof(RuleEditorClientInputParameters), encoding, true);
        }

        /// <summary>
        /// Every public overload funnels here; type is the declared contract type given to
        /// DataContractJsonSerializer, and encode selects whether Encode runs on the result.
        /// </summary>
        private static string SerializeJson(object collection, Type type, Encoding encoding, bool encode)
        {
            string json;
            using (MemoryStream stream = new MemoryStream())
            {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(type);
                serializer.WriteObject(stream, collection);
                // GetBuffer returns the whole internal buffer, which can be longer than the data;
                // after WriteObject the stream position equals the bytes written, so only the JSON
                // is decoded, using the caller's encoding.
                json = encoding.GetString(stream.GetBuffer(), 0, (int)stream.Position);
            }
            // An empty result is reported as null, matching the empty-collection checks in the
            // overloads.
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            if (!encode)
            {
                return json;
            }
            return Encode(json);
        }
        /// <summary>
        /// Reads one Request from JSON on the input stream; malformed JSON makes ReadObject throw.
        /// </summary>
        internal static Request GetRequest(Stream input)
        {
            DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(Request));
            Request request = (Request)jsonSerializer.ReadObject(input);
            return request;
        }

        /// <summary>
        /// Replaces each double quote, single quote, colon, brace, bracket and comma with a token.
        /// The tokens contain none of these characters, so later replacements never alter earlier
        /// ones. For example {"a":1} becomes
        /// %ILR_DT_ACO%%ILR_DT_DQ%a%ILR_DT_DQ%%ILR_DT_2P%1%ILR_DT_ACC%.
        /// </summary>
        public static string Encode(string output)
        {
            return output.Replace("\"", "%ILR_DT_DQ%").Replace("\'", "%ILR_DT_SQ%").Replace(":", "%ILR_DT_2P%")
                .Replace("{", "%ILR_DT_ACO%").Replace("}", "%ILR_DT_ACC%")
                .Replace("[", "%ILR_DT_CRO%").Replace("]", "%ILR_DT_CRC%")
                .Replace(",", "%ILR_DT_VIRG%");
        }

        /// <summary>
        /// Renders each non-null control in sequence order; null entries are skipped rather than
        /// failing.
        /// </summary>
        public static void Render(this IEnumerable<IRendering> controls, HtmlTextWriter writer, Page page)
        {
            foreach (IRendering control in controls.Where(item => item != null))
            {
                control.Render(writer, page);
            }
        }

        public static string CreateToolBarData(DTContext context, Page page, IEnumerable<ToolBarButtonId> _buttons)
        {
            // Select is deferred, so CreateToolBarItem runs, and an unsupported id throws, inside
            // SerializeJson when the sequence is walked; an empty button list yields null.
            IEnumerable<ToolBarItem> collection = _buttons.Select(buttonId => CreateToolBarItem(buttonId, page));
            return collection.SerializeJson(context.Encoding);
        }

        /// <summary>
        /// Only Validate and Cancel are built, and both start disabled; any other id throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static ToolBarItem CreateToolBarItem(ToolBarButtonId button, Page page)
        {
            switch (button)
            {
                case ToolBarButtonId.Validate:
                    return 
                        new ToolBarItem
                        {
                        Enabled = false,
                        EnabledIcon = WebForms.HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.dt_validate_enabled.png"),
                        DisabledIcon = WebForms.HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.dt_validate_disabled.png"),
                        ButtonId = button,
                        Tooltip = Localisation.ValidateTooltip
                        };
                case ToolBarButtonId.Cancel:
                    return
                        new ToolBarItem
                        {
                            Enabled = false,
                            EnabledIcon = WebForms.HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.dt_cancel_enabled.png"),
                            DisabledIcon = WebForms.HControl.GetUrl(page, "ILOG.Rules.Web.Dtx.Resources.dt_cancel_disabled.png"),
                            ButtonId = button,
                            Tooltip = Localisation.CancelTooltip
                        };
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Client column indexes run over all condition columns and then all action columns; action
        /// columns are mapped by subtracting the condition count. With 3 condition definitions,
        /// client column 4 becomes action column 1 while column 2 stays condition column 2. Each
        /// mapped result is a new object, so the client descriptor is left as it was.
        /// </summary>
        public static DTGridDescriptor GetMatrixDescriptor(DTGridDescriptor fromClient, DTContext dtContext)
        {
            int conditionSize = dtContext.Document.ConditionDefinitions.Count;
            DTArgumentDescriptor argument = fromClient as DTArgumentDescriptor;
            // Checked before the plain cell case, because an argument descriptor is also a cell
            // descriptor and would otherwise lose its argument index.
            if (argument != null)
            {
                DTArgumentDescriptor result = new DTArgumentDescriptor();
                result.RowIndex = argument.RowIndex;
                result.ArgumentIndex = argument.ArgumentIndex;
                if (argument.ColumnIndex < conditionSize)
                {
                    result.ColumnIndex = argument.ColumnIndex;
                    result.ElementType = DTGridType.ArgC;
                }
                else
                {
                    result.ColumnIndex = argument.ColumnIndex - conditionSize;
                    result.ElementType = DTGridType.ArgA;
                }
                return result;
            }
            DTCellDescriptor cell = fromClient as DTCellDescriptor;
            if (cell != null)
            {
                DTCellDescriptor cellDescriptor = new DTCellDescriptor();
                cellDescriptor.RowIndex = cell.RowIndex;
                if (cell.ColumnIndex < conditionSize)
                {
                    cellDescriptor.ColumnIndex = cell.ColumnIndex;
                    cellDescriptor.ElementType = DTGridType.ActCC;
                }
                else
                {
                    cellDescriptor.ColumnIndex = cell.ColumnIndex - conditionSize;
                    cellDescriptor.ElementType = DTGridType.ActAC;
                }
                return cellDescriptor;
            }
            DTRowDescriptor row = fromClient as DTRowDescriptor;
            // A row maps to the cell in the last condition column; with no condition definitions
            // that column index is -1.
            if (row != null)
            {
                return new DTCellDescriptor
                {
                    RowIndex = row.RowIndex,
                    ColumnIndex = conditionSize - 1,
                    ElementType = DTGridType.ActCC
                };
            }
            DTColumnDescriptor column = fromClient as DTColumnDescriptor;
            if (column != null)
            {
                DTColumnDescriptor result = new DTColumnDescriptor();
                if (column.ColumnIndex < conditionSize)
                {
                    result.ColumnIndex = column.ColumnIndex;
                    result.ElementType = DTGridType.ColC;
                }
                else
                {
                    result.ColumnIndex = column.ColumnIndex - conditionSize;
                    result.ElementType = DTGridType.ColA;
                }
                return result;
            }
            // Any other descriptor type is returned as the same instance, unmapped.
            return fromClient;
        }

        /// <summary>
        /// Turns a client selection into an argument descriptor. Argument selections keep their
        /// argument index, and a plain cell or a row becomes argument 0 of its mapped cell, ArgC
        /// for condition cells and ArgA otherwise. Selections that map to no cell, such as columns,
        /// throw IndexOutOfRangeException.
        /// </summary>
        public static DTArgumentDescriptor GetArgumentDescriptor(DTGridDescriptor from, DTContext context)
        {
            DTCellDescriptor cell = GetMatrixDescriptor(from, context) as DTCellDescriptor;
            DTArgumentDescriptor desc = cell as DTArgumentDescriptor;
            if (desc == null && cell != null)
            {
                desc = new DTArgumentDescriptor
                (
                    (cell.ElementType == DTGridType.ActCC ? DTGridType.ArgC : DTGridType.ArgA),
                    cell.RowIndex,
                    cell.ColumnIndex,
                    0
                );
            }
            if (desc == null)
            {
                throw new IndexOutOfRangeException("From");
            }
            return desc;
        }
        
        /// <summary>
        /// Reads the HTML_OVERFLOW_X resource of the document body; a missing, empty or non-string
        /// value falls back to 720px.
        /// </summary>
        public static string GetOverflowWidth(DTContext context)
        {
            string overflowWidth = context.Document.ResourceManager.GetResource(context.Document.BodyElement, null,
                "HTML_OVERFLOW_X", 0) as string;
            if (!string.IsNullOrEmpty(overflowWidth))
            {
                return overflowWidth;
            }
            return "720px";
        }

        /// <summary>
        /// Parses value as a web Unit in invariant culture and stores its normalized text, so 800
        /// is saved as 800px. Any exception, from parsing or from storing, is caught and turned
        /// into a message on the response, and nothing is thrown to the caller.
        /// </summary>
        public static void SetOverflowWidth(DTContext context, string value)
        {
            try
            {
                System.Web.UI.WebControls.Unit unit = new System.Web.UI.WebControls.Unit(value,
                    CultureInfo.InvariantCulture);
                context.Document.ResourceManager.SetResource(context.Document.BodyElement, null,
                    "HTML_OVERFLOW_X", unit.ToString(CultureInfo.InvariantCulture));
            }
            catch (System.Exception)
            {
                context.Response.Add(new UpdateResponse
                                     {
                                         Message = Localisation.Utilities_SetOverflow_InvalidRange.FormatString
                                             (650)
                                     });
            }
        }

        public static string GetOverflowHeight(DTContext context)
        {
            // Same scheme as the width, using HTML_OVERFLOW_Y with a 400px default.
            string overflowHeight = context.Document.ResourceManager.GetResource(
                context.Document.BodyElement, null, "HTML_OVERFLOW_Y", 0) as string;
            if (!string.IsNullOrEmpty(overflowHeight))
            {
                return overflowHeight;
            }
            return "400px";
        }

        /// <summary>
        /// Works as SetOverflowWidth does, for the HTML_OVERFLOW_Y resource.
        /// </summary>
        public static void SetOverflowHeight(DTContext context, string value)
        {
            try
            {
                System.Web.UI.WebControls.Unit unit = new System.Web.UI.WebControls.Unit(value,
                    CultureInfo.InvariantCulture);
                context.Document.ResourceManager.SetResource(context.Document.BodyElement, null,
                    "HTML_OVERFLOW_Y", unit.ToString(CultureInfo.InvariantCulture));
            }
            catch (System.Exception)
            {
                context.Response.Add(new UpdateResponse { Message = Localisation.Utilities_SetOverflow_InvalidRange.FormatString(400) });
            }
        }

        /// <summary>
        /// Returns the expression only when the cell's element holds one; a null element or any
        /// other element kind yields null.
        /// </summary>
        public static DTExpressionInstance GetExpressionInstance(IlrDTCellData cell)
        {
            DTElement element = (DTElement)cell.GetDTElement();
            if (element != null && element is DTExpressionInstanceHolder)
            {
                return ((DTExpressionInstanceHolder)element).Expression;
            }
            return null;
        }

        public static RuleEditorClientInputParameters RenderRuleEditor(HtmlTextWriter writer, Page page, RuleEditorDataSource dataSource)
        {
            // The random suffix keeps the id of each embedded editor apart within a page. It is
            // drawn afresh for every call.
            string guid = "embeddedRuleEditor" + Guid.NewGuid().ToString("N");
            RuleEditor updateForm = new RuleEditor(page, guid, dataSource);
            CultureInfo culture = dataSource.DTContext.Document.Culture;
            // The parser and prediction events are wired for every configuration except RuleView.
            if (dataSource.Configuration != RuleEditorConfig.RuleView)
            {
                updateForm.QueryBRLParserInput +=
                    (sender, e) => dataSource.QueryBRLParserInput(sender, e);
                updateForm.QueryParserConfiguration += new EventHandler<ILOG.Rules.Blx.Forms.QueryParserConfigurationEventArgs>(dataSource.QueryParserConfiguration);
                updateForm.QueryPredictionConfiguration +=
                    (sender, e) => dataSource.QueryPredictionConfiguration(sender, e);
            }
            // The source is assigned before DataBind, which binds the editor to it.
            updateForm.DataSource = dataSource;
            updateForm.DataBind();
            WebForms.HControl ruleEditorContainer = new WebForms.HControl("div");
            // The editor is wrapped in a div whose class comes from the source, with
            // ilrn_dtruleeditor used when that class is null.
            ruleEditorContainer.CssClass = dataSource.LayerCssClass ?? "ilrn_dtruleeditor";
            ruleEditorContainer.PrintStart(writer);
            updateForm.RenderControl(writer);
            ruleEditorContainer.PrintEnd(writer);
            
            // The client parameters are built with the document's culture.
            return updateForm.GetClientInputParameters(true,culture);
        }

        /// <summary>
        /// Looks the action up and, when it is absent, asks the underlying matrix to create an
        /// element at the descriptor and looks again. A read can therefore add an element to the
        /// document, and the result can still be null if creation produced none.
        /// </summary>
        internal static DTAction Action(this DTEdit Matrix, DTCellDescriptor descriptor)
        {
            DTAction action = Matrix.GetAction(descriptor);
            if (action == null)
            {
                Matrix.Matrix.CreateElement(descriptor);
                action = Matrix.GetAction(descriptor);
            }
            return action;
        }

        /// <summary>
        /// Same lookup-then-create pattern as Action, for conditions.
        /// </summary>
        internal static DTCondition Condition(this DTEdit Matrix, DTCellDescriptor descriptor)
        {
            DTCondition condition = Matrix.GetCondition(descriptor);
            if (condition == null)
            {
                Matrix.Matrix.CreateElement(descriptor);
                condition = Matrix.GetCondition(descriptor);
            }
            return condition;
        }

        /// <summary>
        /// Resolves a locator to a model element. Cell and CellT locators use client-wide column
        /// indexes: action columns are shifted by ConditionCount, so with 2 conditions column 3
        /// becomes action column 1, while condition cells pass through unchanged. Other cell types,
        /// negative indexes and unknown locators fall through to the checks below and finally to
        /// the body element.
        /// </summary>
        public static DTElement GetElement(this DTEdit matrix, DTGridDescriptor locator)
        {
            DTCellDescriptor cell = locator as DTCellDescriptor;
            if (cell != null && cell.RowIndex > -1 && cell.ColumnIndex > -1)
            {
                if (cell.ElementType == DTGridType.Cell || cell.ElementType == DTGridType.CellT)
                {
                    if (!IsCondition(matrix, cell.ColumnIndex))
                    {
                        DTCellDescriptor tmp = new DTCellDescriptor(DTGridType.ActAC, cell.RowIndex, cell.ColumnIndex - matrix.ConditionCount);
                        return matrix.Action(tmp);
                    }
                    return matrix.Condition(cell);
                }
            }
            DTColumnDescriptor column = locator as DTColumnDescriptor;
            if (column != null && column.ColumnIndex > -1)
            {
                return matrix.GetDefinition(column);
            }
            DTRowDescriptor row = locator as DTRowDescriptor;
            if (row != null && row.RowIndex > -1)
            {
                return matrix.GetActionSet(row.RowIndex);
            }
            return matrix.Document.BodyElement;
        }

        /// <summary>
        /// Columns below ConditionCount are conditions; with 2 conditions, indexes 0 and 1 are
        /// conditions and 2 onward are actions.
        /// </summary>
        public static bool IsCondition(
            DTEdit matrix, int columnIndex)
        {
            return columnIndex < matrix.ConditionCount;
        }

    }
}
