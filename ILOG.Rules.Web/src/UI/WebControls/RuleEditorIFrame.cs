/*
 * Renders a bare HTML iframe tag for the rule editor, writing every attribute by hand instead of
 * through the WebControl's own tag rendering. The constructors fix the frame border and optionally
 * a custom id and scrollbar choice; Render then turns the control's Height, Width, BackColor and
 * CssClass, plus the stored border style, into a single iframe string whose src is about:blank.
 */
using System;
using System.Drawing;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace ILOG.Rules.Web.UI.WebControls
{
    internal class RuleEditorIFrame : WebControl
    {
        private int _iframeBorder;
        private string _borderStyle;
        private string _customId;

        private bool _useScrollbars;

        internal int IFrameBorder
        {
            get { return this._iframeBorder; }
            set { this._iframeBorder = value; }
        }

        internal string BorderStyle
        {
            get { return this._borderStyle; }
            set { this._borderStyle = value; }
        }

        internal bool DisplayScrollbars
        {
            get { return this._useScrollbars; }
            set { this._useScrollbars = value; }
        }

        internal RuleEditorIFrame(int borderWidth)
        {
            _iframeBorder = borderWidth;
            _useScrollbars = true; // default behaviour  
        }

        internal RuleEditorIFrame(int borderWidth, bool useScrollbars)
        {
            this._iframeBorder = borderWidth;
            this._useScrollbars = useScrollbars;
        }

        /// <summary>
        /// Leaves _useScrollbars at its default of false, so frames built with this overload render
        /// scrolling="no", unlike the single-argument constructor, which turns scrollbars on.
        /// </summary>
        internal RuleEditorIFrame(int borderWidth, string customId)
        {
            this._iframeBorder = borderWidth;
            this._customId = customId;
        }

        internal RuleEditorIFrame(int borderWidth, string customId, bool useScrollbars)
        {
            this._iframeBorder = borderWidth;
            this._customId = customId;
            this._useScrollbars = useScrollbars;
        }

        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            // A custom id, when given, replaces ClientID for both the id and name attributes, so
            // client script must look the frame up by that custom value.
            string internalId = (this._customId != null ? this._customId : this.ClientID);

            string scrollbarString = "";
            if (this._useScrollbars)
                scrollbarString = "scrollbars =\"yes\" scrolling=\"yes\" ";
            else
                scrollbarString = "scrollbars =\"no\" scrolling=\"no\" ";

            // Any unit type other than Pixel is written with a percent sign, so a Width of 80%
            // gives "80%" and a Width of 400px gives "400px".
            string actualHeight = "";
            if (this.Height != null)
               actualHeight =  (Height.Type != UnitType.Pixel ? Height.Value + "%" : Height.Value + "px");

            string actualWidth = "";
            if (this.Width!=null)
                actualWidth = (Width.Type != UnitType.Pixel ? Width.Value + "%" : Width.Value + "px");

            // Color.Empty leaves the bgcolor attribute present but empty.
            String actualBackColor = "";
            if (this.BackColor != null)
                if ( !this.BackColor.Equals(Color.Empty) )
                    actualBackColor = BackColor.ToString();

            string styleClass = (!String.IsNullOrEmpty(this.CssClass) ? "class=\"" + CssClass + "\" " : "");
            
            // A null border style concatenates as nothing, giving style="border:".
            string htmlIframe = "<iframe id=\"" + internalId + "\" " + styleClass 
                + "name=\"" + internalId + "\" frameborder=\"" + this._iframeBorder 
                + "\"  bgcolor=\"" + actualBackColor + "\" designMode=\"On\" src=\"about:blank\" width=\""
                + actualWidth + "\" height=\"" + actualHeight + "\" " + scrollbarString + " style=\"border:" 
                + this._borderStyle + "\"></iframe>";
            writer.Write(htmlIframe);
        }
    }
}
