/*
 * Sets up the ASP.NET MVC application when it starts and logs unhandled errors. Application_Start
 * registers areas, adds the global error filter, then fills the route table, where .axd, .aspx and
 * .ashx paths are excluded before the default controller/action/id route. Application_Error writes
 * the last server error to a logger resolved from the service locator.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.Routing;
using System.Web.Mvc;
using CommonServiceLocator;
using Nortebex.Syllabus.Infrastructure.Logging;

namespace Nortebex.Syllabus.Nucleo.BL
{
    // Nota: para obtener instrucciones sobre cómo habilitar el modo clásico de IIS6 o IIS7, 
    // visite http://go.microsoft.com/?LinkId=9394801

    public class SyGlobal : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            AreaRegistration.RegisterAllAreas();

            RegisterGlobalFilters(GlobalFilters.Filters);
            RegisterRoutes(RouteTable.Routes);
        }
        protected void Application_Error(object sender, EventArgs e)
        {
            // Resolved on each error, so ServiceLocator.Current must have a provider able to
            // supply an ILoggerFactory by then.
            ILoggerFactory fact = ServiceLocator.Current.GetInstance<ILoggerFactory>();
            ILogger log = fact.Create("SyGlobal");
            log.Error("Exception:", Server.GetLastError());
        }
        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {

        }

        #region Web Form Designer generated code

        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }

        /// <summary>
        /// With the default route, "/Curso/Ver/5" gives controller Curso, action Ver and id "5",
        /// and "/" falls to Home and Index with no id.
        /// </summary>
        public static void RegisterRoutes(RouteCollection routes)
        {
            // Ignored patterns must come before MapRoute because the table is matched in order;
            // "/Reports/List.aspx/extra" is left to Web Forms instead of reaching the default
            // route.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            routes.IgnoreRoute("{exclude}/{extnet}/ext.axd");
            //This Part Ext is the client side 
            routes.IgnoreRoute("{myWebForms}.aspx/{*pathInfo}");
            routes.IgnoreRoute("{handler}.ashx/{*pathInfo}");



            // Default route
            routes.MapRoute(
                "Default",
                "{controller}/{action}/{id}",
                new { controller = "Home", action = "Index", id = UrlParameter.Optional }
            );
        }
        #endregion
    }

}
