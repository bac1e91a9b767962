/*
 * Once session state is available, rebuilds the Csla ApplicationContext.User through
 * SyPrincipal.ReInitialize for an authenticated user whose session holds a "sesioncreada" flag
 * that parses as true. In every other case the current user is left untouched.
 */
using System;
using System.Web;
using Csla;

using Nortebex.Syllabus.Framework.Core;


namespace Nortebex.Syllabus.Infrastructure.HttpModule
{
    public class SyPrincipalHttpModule:IHttpModule
    {

        public void Init(HttpApplication context)
        {
            // The session (sesioncreada) is available only once the request state is acquired.
            context.PostAcquireRequestState += new EventHandler(context_PostAuthenticateRequest);
        }

        void context_PostAuthenticateRequest(object sender, EventArgs e)
        {
            bool sessioncreada=false;
            // Session can be null for handlers that do not use session state, so the flag stays
            // false.
            if (HttpContext.Current.Session != null && HttpContext.Current.Session["sesioncreada"] != null)
            {
                // A stored value other than "true" or "false" text fails to parse and leaves the
                // flag false.
                bool.TryParse(HttpContext.Current.Session["sesioncreada"].ToString(), out sessioncreada);
            }
            if (HttpContext.Current.User.Identity.IsAuthenticated)
            {
                if (sessioncreada)
                {
                    ApplicationContext.User = SyPrincipal.ReInitialize();
                }
            }
        }

        public void Dispose()
        {
        }
    }
}
