/*
 * Serves a ruleflow diagram as a PNG over HTTP, keyed by a GUID passed in the "id" query string.
 * It first looks in the ASP.NET cache for a finished image under the braced GUID plus "IMG". On a
 * miss it reads the ruleflow XML, business model, rule model and culture stored under the same
 * GUID with other suffixes, and draws the image from them. Any failure writes an HTML error
 * message instead, and the response is ended in every case.
 */
using System;
using System.Web;
using System.Drawing;
using System.IO;
using System.Globalization;

namespace ILOG.Rules.Web.Rfx.WebForms
{
    internal class RuleflowViewerHandler : IHttpHandler
    {
        #region IHttpHandler Members

        /// <summary>
        /// Returning false keeps ASP.NET from reusing one handler instance across requests.
        /// </summary>
        bool IHttpHandler.IsReusable
        {
            get { return false; }
        }

        void IHttpHandler.ProcessRequest(HttpContext context)
        {
            Image image = null;
            try
            {
                // try to get the image from the cache
             
                Guid cacheGuid = new Guid(context.Request.QueryString["id"]);
                // A missing or malformed id makes the Guid constructor throw, which leads to the
                // error message; keys use the "B" format, the GUID in braces.
                image = HttpRuntime.Cache[cacheGuid.ToString("B") + "IMG"] as Image;

                if (image == null)
                {
                    // draw if the image is not found in the cache and use stored
                    // data to do so
                    String prt = HttpRuntime.Cache[cacheGuid.ToString("B")] as String;
                    ILOG.Rules.BusinessModel.BomModel bom = HttpRuntime.Cache[cacheGuid.ToString("B") + "BOM"] as ILOG.Rules.BusinessModel.BomModel;
                    ILOG.Rules.Model.RuleModel rm = HttpRuntime.Cache[cacheGuid.ToString("B") + "RM"] as ILOG.Rules.Model.RuleModel;
                    CultureInfo ci = HttpRuntime.Cache[cacheGuid.ToString("B") + "PC"] as CultureInfo;

                    System.Xml.XmlDocument xmlRuleFlow = new System.Xml.XmlDocument();
                    // A null resolver keeps the XML load from fetching external resources.
                    xmlRuleFlow.XmlResolver = null;
                    xmlRuleFlow.LoadXml(prt);

                    ILOG.Rules.Parser.RuleParser rp = ILOG.Rules.Parser.RuleParser.Create(bom, rm, ci);
                    // The drawn image is not put back in the cache, so each later request with
                    // this id redraws it.
                    image = ILOG.Rules.TeamServer.RuleFlowUtilities.GetRuleFlowImage(xmlRuleFlow.DocumentElement, 10, 10,
                        rm, rp);

                }
            }
            catch(Exception e)
            {
                // After an error the image stays null, so only this text is sent.
                context.Response.Write("<H1>RuleFlow Image generation error</H1><br>");
                context.Response.Write("Exception: <b>" + e.GetType().ToString() + "</b><br>");
                context.Response.Write("Message:   <i>" + e.Message + "</i><br>");

                
            }

            if (image != null)
            {
                    // Clearing drops any output buffered so far before the image bytes are
                    // written.
                    context.Response.Clear();
                    context.Response.ContentType = "image/png";
                    using (MemoryStream stream = new MemoryStream())
                    {
                        // The PNG encoder needs a seekable stream, so the image is saved to memory
                        // first and then copied to the response.
                        image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                        stream.Position = 0;
                        stream.WriteTo(context.Response.OutputStream);
                        stream.Close();
                        stream.Dispose();
                    }
            }

            // Ending the response stops further processing; it sits outside the try, so the
            // exception it raises is not reported as an error.
            context.Response.End();
        }
        #endregion
    }
}
