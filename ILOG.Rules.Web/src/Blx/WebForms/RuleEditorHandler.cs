/*
 * Reads the request type from the "RequestType" header and passes it, with the request body and
 * response stream, to a RuleEditorServerRequestProcessor. The string the processor returns is
 * written back as a JSON response. A missing header, or one that does not name an enum member,
 * leaves the type as Unknown, which is still processed.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Runtime.Serialization.Json;
using static ILOG.Rules.Web.UI.Utilities;
using ILOG.Rules.Blx.Forms;

namespace ILOG.Rules.Web.Blx.WebForms
{
	internal class RuleEditorHandler: Page, IHttpHandler
	{
		bool IHttpHandler.IsReusable
		{
			// Returning false means ASP.NET does not reuse this handler instance for another
			// request.
			get {return false;}
		}

		void IHttpHandler.ProcessRequest(HttpContext context)
		{
			RuleEditorServerRequestType requestType = RuleEditorServerRequestType.Unknown;
			if (context.Request.Headers["RequestType"] != null)
			{
				try
				{
					// The match is case-sensitive (ignoreCase is false). Any parse exception is
					// swallowed, so Unknown is kept.
					requestType = (RuleEditorServerRequestType) Enum.Parse(typeof(RuleEditorServerRequestType), context.Request.Headers["RequestType"], false);
				}
				catch {}
			}

			RuleEditorServerRequestProcessor requestProcessor = new RuleEditorServerRequestProcessor(this);
			string result = requestProcessor.ProcessRequest(requestType, context.Request.InputStream, context.Response.OutputStream, context.Request.ContentEncoding, null);
			HttpResponseWriter writer = new HttpResponseWriter();
			writer.WriteJsonResponse(result, context.Request, context.Response, true);
		}
	}
}
