/*
 * Hosts the REST service under ASP.NET. At startup a single route sends requests under the
 * RouteName path to the service class through a WCF web host factory. Before each response's
 * headers go out, three headers are stripped from it. All the other lifecycle handlers are empty.
 */
using System;
using System.Web.Routing;
using System.ServiceModel.Activation;
using PelroRio.Services.DCIAPI;

namespace PelroRio.Services.application
{
    public class Global : System.Web.HttpApplication
    {
        private const string RouteName = "PelroRioRestAPI";

        protected void Application_Start(object sender, EventArgs e)
        {
            RouteTable.Routes.Add(new ServiceRoute(RouteName, new WebServiceHostFactory(), typeof(FinIQDCIApiServices)));
        }

        protected void Application_PreSendRequestHeaders(object sender, EventArgs e)
        {
            // Runs for every response. Removing Set-Cookie also drops any session or
            // authentication cookie set during the request, and Response.Headers needs the IIS
            // integrated pipeline.
            System.Web.HttpContext.Current.Response.Headers.Remove("Server"); // Remove the Server Header  
            System.Web.HttpContext.Current.Response.Headers.Remove("X-AspNet-Version"); // Remove the X-AspNet-Version Header  
            System.Web.HttpContext.Current.Response.Headers.Remove("Set-Cookie"); // Remove the Set-Cookie Header  
        }
        protected void Session_Start(object sender, EventArgs e)
        {

        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {

        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e)
        {

        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {

        }
    }
}
