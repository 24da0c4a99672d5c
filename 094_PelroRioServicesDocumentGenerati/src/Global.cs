using System;
using System.Collections.Generic;
using System.Web;
using PelroRio.SVCLib.Core;

namespace PelroRio.Services.DocumentGeneration
{
    /// <summary>
    /// ASP.NET application class whose events run once per application or per request; it registers
    /// the REST route and trims response headers.
    /// </summary>
    public class Global : System.Web.HttpApplication
    {

        /// <summary>
        /// The route makes DocumentGenerationAPI reachable under the "DocumentGenerationAPI" path,
        /// with WebServiceHostFactory supplying a WCF web (REST) host.
        /// </summary>
        protected void Application_Start(object sender, EventArgs e)
        {
            // Code that runs on application startup
            System.Web.Routing.RouteTable.Routes.Add(new System.ServiceModel.Activation.ServiceRoute("DocumentGenerationAPI", new System.ServiceModel.Activation.WebServiceHostFactory(), typeof(DocumentGenerationAPI)));
        }

        protected void Session_Start(object sender, EventArgs e)
        {
            // Code that runs when a new session is started

        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {

        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {
            // Code that runs upon authentication
        }
        protected void Application_Error(object sender, EventArgs e)
        {
            // Code that runs when an unhandled error occurs
        }

        protected void Session_End(object sender, EventArgs e)
        {
            // Code that runs when a session ends. 
            // Note: The Session_End event is raised only when the sessionstate mode
            // is set to InProc in the Web.config file. If session mode is set to StateServer 
            // or SQLServer, the event is not raised.
        }

        protected void Application_End(object sender, EventArgs e)
        {
            //  Code that runs on application shutdown
        }

        /// <summary>
        /// Runs just before headers are sent, so it sees headers added anywhere earlier in the
        /// pipeline; removing a header that is absent does nothing.
        /// </summary>
        protected void Application_PreSendRequestHeaders(object sender, EventArgs e)
        {
            HttpContext.Current.Response.Headers.Remove("Server");
            HttpContext.Current.Response.Headers.Remove("X-AspNet-Version");
            // Removing Set-Cookie drops every cookie the response would set, session cookies
            // included.
            HttpContext.Current.Response.Headers.Remove("Set-Cookie");
        }
    }
}
