/*
 * HUtility holds default CSS class names and helpers that write anchors, images and table cells to
 * a TextWriter. It also builds onclick scripts that call methods on the editor's client-side
 * object. The H classes are thin wrappers over HControl that fix the tag name and expose selected
 * HTML attributes as typed properties. Each H class is tagged with the HUtility CSS constant that
 * matches its element. A clickable button is an HAnchor whose onclick comes from JsRequest,
 * wrapped around an HImage and optionally placed inside an HCell.
 */
using System;
using System.IO;
using System.Text;
using System.Globalization;
using System.Web.UI;
using System.Collections.Generic;

namespace ILOG.Rules.Web.Dtx.WebForms {
    internal static class HUtility {
        public const String CssDefault      = "ilrn_df";
        public const String CssDefaultTable = "ilrn_dftable";
        public const String CssDefaultRow   = "ilrn_dfrow";
        public const String CssDefaultCell  = "ilrn_dfcell";
        public const String CssDefaultAnchor= "ilrn_dfanchor";
        public const String CssDefaultSpan  = "ilrn_dfspan";
        public const String CssDefaultImage = "ilrn_dfimage";
        public const String CssDefaultHide  = "ilrn_dfhide";
        public const String CssDefaultInputText = "ilrn_dfinput";
        public const String CssButtonCell   = "ilrn_buttoncell";
        public const String Nbsp            = "&nbsp;";

        /// <summary>
        /// Writes an anchor wrapping an image; the start tag, the raw image and the end tag must be
        /// written in this order to nest correctly.
        /// </summary>
        internal static void RenderButton(TextWriter writer, String onClick, String imageUrl, String alternateText) {
            HAnchor anchor = new HAnchor() { OnClick = onClick };
            anchor.PrintStart(writer);

            HImage image = new HImage() { Src = imageUrl, Alt = alternateText };
            image.PrintRaw(writer);

            anchor.PrintEnd(writer);
        }

        /// <summary>
        /// Same as the five-argument overload, using the default cell class.
        /// </summary>
        internal static void RenderButtonCell(TextWriter writer, String onClick, String imageUrl, String alternateText) {
            RenderButtonCell(writer, onClick, imageUrl, alternateText, CssDefaultCell);
        }

        internal static void RenderButtonCell(TextWriter writer, String onClick, String imageUrl, String alternateText, String cssClass) {
            HCell cell = new HCell() { CssClass = cssClass };
            cell.PrintStart(writer);

            RenderButton(writer, onClick, imageUrl, alternateText);

            cell.PrintEnd(writer);
        }

        /// <summary>
        /// Unlike RenderButtonCell, the cell gets no explicit CSS class and the image has no
        /// anchor, so it is not clickable.
        /// </summary>
        internal static void RenderImageCell(TextWriter writer, String imageUrl, String alternateText) {
            HCell cell = new HCell();
            cell.PrintStart(writer);

            HImage image = new HImage() { Src = imageUrl, Alt = alternateText };
            image.PrintRaw(writer);

            cell.PrintEnd(writer);
        }

        /// <summary>
        /// Builds an onclick script that calls SendRequest on the editor's client object with the
        /// command's numeric value and the parameter, both single-quoted; for command value 5 and
        /// parameter x it ends in SendRequest('5','x'); return false;. The trailing return false
        /// keeps the browser from following the anchor's href.
        /// </summary>
        internal static String JsRequest(DTContext context, CommandEnum commandEnum, String parameter) {
            StringBuilder sb = new StringBuilder();
            sb.Append(context.EditorClientId);
            sb.Append(".SendRequest(");
            sb.AppendFormat("'{0}'", (int)commandEnum);
            sb.AppendFormat(",'{0}'", parameter);
            sb.Append("); return false;");
            return sb.ToString();
        }

        /// <summary>
        /// Like JsRequest but inserts the parameter unquoted, so it must already be a valid script
        /// expression such as a variable or object literal.
        /// </summary>
        internal static String JsRequestNoQuoting(DTContext context, CommandEnum commandEnum, String parameter) {
            StringBuilder sb = new StringBuilder();
            sb.Append(context.EditorClientId);
            sb.Append(".SendRequest(");
            sb.AppendFormat("'{0}'", (int)commandEnum);
            sb.AppendFormat(",{0}", parameter);
            sb.Append("); return false;");
            return sb.ToString();
        }

        /// <summary>
        /// Calls an arbitrary client function with every parameter single-quoted and
        /// comma-separated; a null or empty list gives a call with no arguments, as in fn(); return
        /// false;.
        /// </summary>
        internal static String JsCallFunction(DTContext context, String function, List<String> parameters) {
            StringBuilder sb = new StringBuilder();
            sb.Append(context.EditorClientId);
            sb.Append("." + function +"(");
            if (parameters != null && parameters.Count > 0) {
                sb.AppendFormat("'{0}'", parameters[0]);
                for (int i = 1; i < parameters.Count; i++) {
                    sb.AppendFormat(",'{0}'", parameters[i]);
                }
            }
            sb.Append("); return false;");
            return sb.ToString();
        }
    }

    [CssClass(HUtility.CssDefaultSpan)]
    internal class HSpan : HControl {
        public HSpan() : base("span") {}
    }

    [CssClass(HUtility.CssDefaultRow)]
    internal class HRow : HControl {
        /* constructors */
        public HRow() : base("tr") {}
    }

    [CssClass(HUtility.CssDefaultCell)]
    internal class HCell : HControl {
        public HCell() : base("td") {}

        /* properties */
        public int Rowspan {
            get {
                return int.Parse(Attributes["rowspan"]);
            }
            set {
                // Values of zero or less are stored as "1"; 3 is stored as "3", written with the
                // invariant culture so no locale-specific digits appear.
                Attributes["rowspan"] = (value > 0 ? value.ToString(CultureInfo.InvariantCulture) : "1");
            }
        }
        public int Colspan {
            get {
                return int.Parse(Attributes["colspan"]);
            }
            set {
                // Unlike Rowspan, no lower bound is applied here.
                Attributes["colspan"] = value.ToString(CultureInfo.InvariantCulture);
            }
        }
    }

    [CssClass(HUtility.CssDefaultAnchor)]
    internal class HAnchor : HControl {
        /// <summary>
        /// Every anchor gets an href to the editor's handler; scripts from HUtility end in return
        /// false, which stops the browser from following it.
        /// </summary>
        public HAnchor() : base("a") {
            Attributes["href"] = "IlogDTEditorHandler.ashx";
        }

        public String OnClick {
            get {
                return Attributes["onclick"];
            }
            set {
                Attributes["onclick"] = value;
            }
        }
    }

    [CssClass(HUtility.CssDefaultImage)]
    internal class HImage : HControl {
        public HImage() : base("img") {}

        public String Src {
            get {
                return Attributes["src"];
            }
            set {
                Attributes["src"] = value;
            }
        }

        public String Alt {
            get {
                return Attributes["alt"];
            }
            set {
                Attributes["alt"] = value;
            }
        }
    }

    [CssClass(HUtility.CssDefaultInputText)]
    internal class HInput : HControl {
        /// <summary>
        /// The type is fixed to text, so this wrapper renders a single-line text box unless the
        /// attribute is overwritten.
        /// </summary>
        public HInput() : base("input") {
            Attributes["type"] = "text";
        }

        public String Value {
            get {
                return Attributes["value"];
            }
            set {
                Attributes["value"] = value;
            }
        }
    }
}
