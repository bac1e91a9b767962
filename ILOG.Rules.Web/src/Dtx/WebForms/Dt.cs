/*
 * Writes HTML markup straight to a TextWriter through a small element model. HControl keeps a tag
 * name and a lazily created attribute dictionary, and prints start tags, end tags or self-closing
 * tags. Subclasses get a default class attribute from any CssClassAttribute on their type.
 * TopLevelTable nests a main table, row, cell and div around its own table and renders one zone
 * per UIEnum value except Nil, in ZoneManager order. Nothing tracks open tags, so each PrintStart
 * must be paired with a PrintEnd in nested order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.IO;
using System.Collections;
using System.Web.UI.WebControls;
using System.Web.UI.Design.WebControls;

namespace ILOG.Rules.Web.Dtx.WebForms
{
    class HControl
    {  
        private readonly String tagName;
        /// <summary>
        /// Created on first use through Attributes; PrintAttributes reads the field, so an element
        /// never given an attribute prints none and allocates nothing.
        /// </summary>
        private IDictionary<String, String> attributes;

        public IDictionary<String, String> Attributes
        {
            get
            {
                if (attributes == null)
                {
                    attributes = new Dictionary<String, String>();
                }
                return attributes;
            }
        }

        public HControl(String name)
        {
            tagName = name;
            // Reads CssClassAttribute from the runtime type, inherited ones included; the last
            // non-empty value enumerated is the one kept.
            Object[] o = GetType().GetCustomAttributes(typeof(CssClassAttribute), true);
            String cssClass = null;
            foreach (CssClassAttribute cca in o)
            {
                if (!String.IsNullOrEmpty(cca.CssClass))
                {
                    cssClass = cca.CssClass;
                }
            }
            if (!String.IsNullOrEmpty(cssClass))
            {
                CssClass = cssClass;
            }
        }

        public String CssClass
        {
            get
            {
                // Uses the Dictionary indexer, so reading this before a class is set throws
                // KeyNotFoundException; Id below behaves the same way.
                return Attributes["class"];
            }
            set
            {
                Attributes["class"] = value;
            }
        }

        public String Id
        {
            get
            {
                return Attributes["id"];
            }
            set
            {
                Attributes["id"] = value;
            }
        }

        public virtual void PrintEnd(TextWriter writer)
        {
            writer.Write("</");
            writer.Write(tagName);
            writer.Write(">");
        }

        public virtual void PrintStart(TextWriter writer)
        {
            PrintStartTag(writer);
            PrintAttributes(writer);
            PrintEndStartTag(writer);
        }

        /// <summary>
        /// Writes a self-closing element such as &lt;div id="x" /&gt;, so no PrintEnd call follows
        /// it.
        /// </summary>
        public void PrintRaw(TextWriter writer)
        {
            PrintStartTag(writer);
            PrintAttributes(writer);
            writer.Write(" />");
        }

        private void PrintStartTag(TextWriter writer)
        {
            writer.Write("<");
            writer.Write(tagName);
        }

        private void PrintAttributes(TextWriter writer)
        {
            if (attributes != null)
            {
                // Each attribute kept by Filter is written as a space followed by key="value",
                // e.g. a class of ilrn_dftable gives class="ilrn_dftable".
                foreach (KeyValuePair<String, String> pair in Filter(attributes))
                {
                    writer.Write(" ");
                    writer.Write(pair.Key);
                    writer.Write("=\"");
                    writer.Write(pair.Value);
                    writer.Write("\"");
                }
            }
        }

        private IEnumerable Filter(IDictionary<String, String> attributes)
        {
            // Drops rowspan and colspan unless their value parses to more than 1, e.g. rowspan "1"
            // is omitted and "3" is kept; other keys pass through. A non-numeric value for either
            // key makes int.Parse throw FormatException.
            return attributes.Where( ((attr)=>{
                                        return (attr.Key != "rowspan"
                                         || (attr.Key == "rowspan" && int.Parse(attr.Value)>1))
                                         && 
                                         (attr.Key != "colspan"
                                         || (attr.Key == "colspan" && int.Parse(attr.Value)>1));
            }) );
        }

        private static void PrintEndStartTag(TextWriter writer)
        {
            writer.Write(">");
        }

        /// <summary>
        /// Passing typeof(HControl) makes the resource resolve against this class's assembly.
        /// </summary>
        internal static String GetUrl(Page page, String resourceName)
        {
            return page.ClientScript.GetWebResourceUrl(typeof(HControl), resourceName);
        }
    }

    [CssClass("ilrn_dftable")]
    class HTable : HControl
    {
        public HTable(): base("table")
        {}
    }

    [CssClass("ilrn_topleveltable")]
    class TopLevelTable : HTable, IRendering
    {   
        /// <summary>
        /// Context supplying the overflow width and the ZoneManager used during Render.
        /// </summary>
        private readonly DTContext _cx;

        public TopLevelTable(DTContext x)
        {
            _cx = x;
        }
        /// <summary>
        /// True only when a current HTTP context exists and its user agent contains "MSIE 6.0".
        /// </summary>
        public static bool IsIE6
        {
            get 
            {
                HttpContext context = HttpContext.Current;
                return context != null && context.Request.UserAgent != null && context.Request.UserAgent.Contains("MSIE 6.0");
            }
        }


        public void Render(HtmlTextWriter writer, Page page)
        {   
            // The class set in the initializer overwrites the ilrn_dftable value applied by the
            // constructor.
            HTable table = new HTable { CssClass = "ilrn_dtmaintable" };
            String overflowWidth = Utilities.GetOverflowWidth(_cx);
            // The width style is applied to both the inner table and this outer table only when a
            // width exists and differs from "720px".
            if (!String.IsNullOrEmpty(overflowWidth)
                && overflowWidth != "720px")
            {
                table.Attributes.Add("style", "width:" + overflowWidth + ";");
                Attributes.Add("style", "width:" + overflowWidth + ";");
            }
            table.PrintStart(writer);
            HRow mrow = new HRow();
            mrow.PrintStart(writer);
            HCell mcell = new HCell();
            mcell.PrintStart(writer);
            HControl div = new HControl("div") { CssClass = "ilrn_dtmaindiv", Id="ilrn_dtmaindiv"};
            div.PrintStart(writer);
            // This table opens inside the main div, so zones end up in the innermost element.
            PrintStart(writer);
            ZoneManager mgr = _cx.ZoneManager;
            // Zones follow mgr.IndexOf order, each gets its container id and content from
            // CreateContent, and only the Loading zone starts visible.
            Utilities.Render(Enum.GetValues(typeof(UIEnum))
                                    .Cast<UIEnum>().Where(((UIEnum controlType) => { 
                                        return controlType != UIEnum.Nil;
                                    }))
                                    .OrderBy( (UIEnum controlType) => { 
                                        return mgr.IndexOf( controlType );
                                    } )
                                    .Select(((UIEnum controlType) => {
                                        return new Zone
                                                {
                                                    ContainerId = mgr.ContainerId(controlType),
                                                    Visible = controlType == UIEnum.Loading,
                                                    Children = { mgr.CreateContent(controlType, null) }
                                                };
                                    }))
                                    , writer, page);
            PrintEnd(writer);
            div.PrintEnd(writer);
            // The load div is emitted as a self-closing element for every browser except IE6.
            if (!IsIE6)
            {
                HControl divdt = new HControl("div") { Id = "ilrn_dtloaddiv", CssClass = "ilrn_dtloadhidden" };
                divdt.PrintRaw(writer);
            }
            // Closing tags mirror the opening order: cell, row, then the inner table.
            mcell.PrintEnd(writer);
            mrow.PrintEnd(writer);
            table.PrintEnd(writer);
        }
    }
}
