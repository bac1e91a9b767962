using System;
using System.ComponentModel;
using System.Globalization;
using System.Web;
using System.Web.Caching;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

namespace ILOG.Rules.Web.UI.WebControls
{
    /// <summary>
    /// Shows the ruleflow selected in its <see cref="RuleDataSource"/> as an image drawn by
    /// <c>RuleflowViewerHandler</c>: it stores the ruleflow XML, the business and rule models and the
    /// culture in the cache under a new GUID and renders an image whose address names that GUID.
    /// </summary>
    [ToolboxData("<{0}:RuleflowViewer runat=server></{0}:RuleflowViewer>")]
    [Designer(typeof(RuleflowDesigner))]
    [DefaultProperty("DataSourceID")]
    public class RuleflowViewer : DataBoundControl
    {
        /// <summary>
        /// Gets and sets the address of the handler that draws the image.
        /// </summary>
        [LocalizedDescription("RuleflowViewer_RenderingPageUrlDescription")]
        [LocalizedDisplayName("RuleflowViewer_RenderingPageUrlDisplayName")]
        [Browsable(true)]
        [DefaultValue("IlogRuleflowViewerHandler.ashx")]
        public string RenderingPageUrl
        {
            get { return (ViewState["RenderingPageUrl"] as string) ?? "IlogRuleflowViewerHandler.ashx"; }
            set { ViewState["RenderingPageUrl"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            RuleDataSource source = GetDataSource() as RuleDataSource;
            XmlElement ruleflow = source == null ? null : source.GetXmlElementFromSource(source.SelectedRuleElementID);
            if (ruleflow == null)
            {
                return;
            }
            string key = Guid.NewGuid().ToString("B");
            DateTime expiry = DateTime.UtcNow.AddMinutes(20);
            HttpRuntime.Cache.Insert(key, ruleflow.OuterXml, null, expiry, Cache.NoSlidingExpiration);
            HttpRuntime.Cache.Insert(key + "RM", source.GetRuleModelFromSource(), null, expiry, Cache.NoSlidingExpiration);
            HttpRuntime.Cache.Insert(key + "PC", CultureInfo.CurrentCulture, null, expiry, Cache.NoSlidingExpiration);
            ILOG.Rules.BusinessModel.BomModel bom = source.GetBusinessModelFromSource();
            if (bom != null)
            {
                HttpRuntime.Cache.Insert(key + "BOM", bom, null, expiry, Cache.NoSlidingExpiration);
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Src, ResolveUrl(RenderingPageUrl) + "?id=" + HttpUtility.UrlEncode(key));
            writer.AddAttribute(HtmlTextWriterAttribute.Alt, "Ruleflow");
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
        }
    }
}
