/*
 * Sets up the MVC application when it starts. It registers areas, adds a global
 * HandleErrorAttribute filter, and maps routes for Web API and MVC controllers.
 */
using Kendo.Mvc.UI;
using System;
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;

namespace KendoDropdownBooleanBug
{
    public class MvcApplication : System.Web.HttpApplication
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }

        public static void RegisterRoutes(RouteCollection routes)
        {
            // Requests for .axd handler resources skip routing.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // This route is added before the generic MVC route, so URLs under api/ match it first.
            routes.MapHttpRoute(
            name: "DefaultApi",
            routeTemplate: "api/{controller}/{id}",
            defaults: new { id = RouteParameter.Optional }
);

            // With these defaults, the root URL reaches HomeController.Index, and /Home/GetNames
            // reaches GetNames with no id.
            routes.MapRoute(
                "Default",           // Route name
                "{controller}/{action}/{id}",   // URL with parameters
                new { controller = "Home", action = "Index", id = UrlParameter.Optional } // Parameter defaults
            );
        }


        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();

            RegisterGlobalFilters(GlobalFilters.Filters);
            RegisterRoutes(RouteTable.Routes);
        }
    }
}
