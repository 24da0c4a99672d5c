/*
 * Enables attribute routes first, so Route-tagged actions resolve at their own paths. Then it maps
 * the conventional api/{controller}/{action}/{id} template with an optional id.
 */
using System.Web.Http;

namespace ADEInterfaceAPI
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Web API routes
            config.MapHttpAttributeRoutes();

            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{action}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );
        }
    }
}
