/*
 * Turns a forms-authentication redirect on an AJAX request into a 401 response whose JSON body
 * carries the login URL, so client script gets a readable signal instead of silently following the
 * redirect. It runs at EndRequest, after the handler or authorization has already set the 302 and
 * its location.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Security;
using System.Web.Mvc;
using Nortebex.Syllabus.Framework;
using Ext.Net;

namespace Nortebex.Syllabus.Infrastructure.HttpModule
{
    public class AjaxAuthorizationModule:IHttpModule
    {
       public  void Init(HttpApplication context)
        {
            context.EndRequest += new EventHandler(context_EndRequest);
        }

        void context_EndRequest(object sender, EventArgs e)
        {
          var context=(HttpApplication)sender;
           var wrapper=new HttpContextWrapper(context.Context);
           if(context.Response.StatusCode==302 && wrapper.Request.IsAjaxRequest())
           {
               // The comparison is case-insensitive because both sides are upper-cased; redirects
               // to any other location pass through unchanged.
               if (wrapper.Response.RedirectLocation.ToUpper().Contains(FormsAuthentication.LoginUrl.ToUpper()))
               {
                   var appPath = context.Request.ApplicationPath;
                   // Only the exact value "/Login.aspx" is combined with the application path
                   // through Util.UrlCombine; any other configured login URL is sent as it stands.
                   var loign = FormsAuthentication.LoginUrl
                   == "/Login.aspx"
                   ? Util.UrlCombine(appPath, FormsAuthentication.LoginUrl)
                   : FormsAuthentication.LoginUrl;
                   var command = new
                   {
                       Data = new { Key = "NotAuthorized", Value = loign }
                   };
                   // Clearing first drops whatever body the redirect produced, so only the
                   // serialized object reaches the client.
                   context.Response.Clear();
                   context.Response.Write(JSON.Serialize(command));
                   // Replacing 302 with 401 keeps the browser's XHR from following the redirect on
                   // its own.
                   context.Response.StatusCode = 401;
               } 
           }
        }

        public void Dispose()
        {
         
        }
    }
}
