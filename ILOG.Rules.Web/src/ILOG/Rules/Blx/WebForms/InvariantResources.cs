/*
 * String constants for the rule editor's generated markup: script tag wrappers, inline style
 * values, short control id letters and edit image values.
 */
namespace ILOG.Rules.Blx.WebForms
{
    internal class InvariantResources
    {
        /// <summary>
        /// Script tags wrap the code in HTML comment markers. JsTagEnd closes with a script-line
        /// comment so the marker is not parsed as script.
        /// </summary>
        internal const string JsTagStart = @"<script type='text/javascript'>" + "\n" + "<!--" + "\n";
        internal const string JsTagEnd = @"// -->" + "\n" + "</script>" + "\n";

        /// <summary>
        /// Has {0} and {1} placeholders to be filled by string.Format.
        /// </summary>
        internal const string JsRegisterClick = @"_ilogBaseRuleEditor.registerClick('{0}','{1}');";
        
        internal const string HiddenStyle = "visibility:hidden;position:absolute;";
        internal const string VisibleStyle = "cursor:hand;visibility:visible;position:static;";
        internal const string HiddenHandStyle = "cursor:hand;visibility:hidden;position:absolute;";

        internal const string StyleAttribute = "style";

        internal const string LabelID = "l";
        internal const string DropDownID = "d";
        internal const string TextBoxId = "t";
        internal const string TextBoxImageId = "i";

        internal const string ImageImageId = "j";
        internal const string TextImage = "/edit.gif";
        internal const string TextBoxImageText = "[ T ]";

        /// <summary>
        /// Private constructor, so the class is only a holder for constants.
        /// </summary>
        private InvariantResources() { }


    }
}
