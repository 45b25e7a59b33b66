/*
 * Starts the MVC application by adding a global HandleErrorAttribute, so unhandled action
 * exceptions render the Error view when custom errors are on. It then maps the single default
 * route, which sends an empty path to Home/Index.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace telvoFen
{
    public class MvcApplication : HttpApplication
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }

        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.MapRoute("Default", "{controller}/{action}/{id}", new { controller = "Home", action = "Index", id = UrlParameter.Optional });
        }

        protected void Application_Start()
        {
            RegisterGlobalFilters(GlobalFilters.Filters);
            RegisterRoutes(RouteTable.Routes);
        }
    }
}
