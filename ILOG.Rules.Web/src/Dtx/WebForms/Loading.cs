/*
 * Renders the loading zone: a div holding a spinner image and a span, both carrying the localized
 * loading text, as alternative text and as the visible label.
 */
using System.Web.UI;

namespace ILOG.Rules.Web.Dtx.WebForms
{
    class Loading : ZoneChild
    {
        public Loading(DTContext context)
            : base(context, UIEnum.Loading)
        {
        }

        #region IRendering Members

        public override void Render(HtmlTextWriter writer, Page page)
        {
            HControl loading = new HControl("div");
            loading.CssClass = "ilrn_loading";
            // The div is started here and ended last, so the image and the label are nested inside
            // it.
            loading.PrintStart(writer);
            HImage img = new HImage();
            img.Alt = Localisation.Loading;
            img.Src = GetUrl(page, "ILOG.Rules.Web.Blx.Resources.ajax-loader.gif");
            img.PrintRaw(writer);
            HControl label = new HControl("span");
            label.CssClass = "ilrn_loading";
            label.PrintStart(writer);
            writer.Write(Localisation.Loading);
            label.PrintEnd(writer);
            loading.PrintEnd(writer);
        }

        #endregion
    }
}
