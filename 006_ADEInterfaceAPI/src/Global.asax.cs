/*
 * On application start, registers the Web API routes through WebApiConfig, then adds the global
 * MVC filters from FilterConfig.
 */
using System.Web;
using System.Web.Http;
using System.Web.Mvc;

namespace ADEInterfaceAPI
{
    public class WebApiApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            GlobalConfiguration.Configure(WebApiConfig.Register);

            FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
        }
    }
}
